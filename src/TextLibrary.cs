/*
 * Holds every user-facing game string in five languages and hands them out by numeric id. The
 * TEXT_ constants are positions in a list. Initialize builds one list per language in that same
 * order, keeps the one matching GameManager.LANGUAGE in the shared static library, and empties the
 * rest. GetString then reads from library, so Initialize has to run before any lookup, including
 * the ones WindowManager.Initialize makes for its button labels. All state is static, so the
 * chosen language is shared by every caller and no component instance carries any of it.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class TextLibrary : MonoBehaviour {

	/// <summary>
	/// Each TEXT_ value is an index into library and must equal the position of the matching Add
	/// call in every language block below. The ids run without gaps from 0 to 45, and each block
	/// adds exactly 46 entries. A new string means a new constant plus an Add at the same position
	/// in all five blocks; inserting it in the middle of only one block shifts every later id onto
	/// the wrong text.
	/// </summary>
	[System.NonSerialized]
	public static int TEXT_HELP = 0;
	[System.NonSerialized]
	public static int TEXT_CREDITS = 1;
	[System.NonSerialized]
	public static int TEXT_RESET = 2;
	[System.NonSerialized]
	public static int TEXT_YES = 3;
	[System.NonSerialized]
	public static int TEXT_NO = 4;
	[System.NonSerialized]
	public static int TEXT_ACCEPT = 5;
	[System.NonSerialized]
	public static int TEXT_CANCEL = 6;
	/// <summary>
	/// TEXT_HELP (0), TEXT_RESET (2) and TEXT_POST (7) map to string.Empty in all five languages,
	/// so looking them up yields an empty label rather than failing.
	/// </summary>
	[System.NonSerialized]
	public static int TEXT_POST = 7;
	[System.NonSerialized]
	public static int TEXT_BACK_MENU = 8;
	[System.NonSerialized]
	public static int TEXT_LOADING = 9;
	[System.NonSerialized]
	public static int TEXT_PLAY = 10;
	[System.NonSerialized]
	public static int TEXT_CONTINUE = 11;
	[System.NonSerialized]
	public static int TEXT_MORE_GAMES = 12;
	[System.NonSerialized]
	public static int TEXT_LEVEL = 13;
	[System.NonSerialized]
	public static int TEXT_GAME_OVER = 14;
	[System.NonSerialized]
	public static int TEXT_SAVE = 15;
	[System.NonSerialized]
	public static int TEXT_PERFECT = 16;
	[System.NonSerialized]
	public static int TEXT_BONUS = 17;
	[System.NonSerialized]
	public static int TEXT_DOUBLE = 18;
	[System.NonSerialized]
	public static int TEXT_RETRY = 19;
	[System.NonSerialized]
	public static int TEXT_GREAT_SHOT = 20;
	[System.NonSerialized]
	public static int TEXT_SHOT_POWER = 21;
	/// <summary>
	/// TEXT_BRIEFING_1 is one multi-line block with embedded newlines. TEXT_BRIEFING_2 and
	/// TEXT_BRIEFING_3 hold the same short word as each other in every language.
	/// </summary>
	[System.NonSerialized]
	public static int TEXT_BRIEFING_1 = 22;
	[System.NonSerialized]
	public static int TEXT_BRIEFING_2 = 23;
	[System.NonSerialized]
	public static int TEXT_BRIEFING_3 = 24;
	[System.NonSerialized]
	public static int TEXT_TOUCH_SCREEN = 25;
	[System.NonSerialized]
	public static int TEXT_CLOCK = 26;
	[System.NonSerialized]
	public static int TEXT_FREEZ = 27;
	[System.NonSerialized]
	public static int TEXT_BOMB = 28;
	[System.NonSerialized]
	public static int TEXT_SUMMARY_SHOOTS = 29;
	[System.NonSerialized]
	public static int TEXT_SUMMARY_SHOOTS_SUCC = 30;
	[System.NonSerialized]
	public static int TEXT_SUMMARY_SHOOTS_PERCENT = 31;
	[System.NonSerialized]
	public static int TEXT_SUMMARY_SCORE = 32;
	/// <summary>
	/// TEXT_SUMMARY_ACC_1 to TEXT_SUMMARY_ACC_5 are the consecutive ids 33 to 37, so an offset of 0
	/// to 4 added to TEXT_SUMMARY_ACC_1 reaches each of the five captions.
	/// </summary>
	[System.NonSerialized]
	public static int TEXT_SUMMARY_ACC_1 = 33;
	[System.NonSerialized]
	public static int TEXT_SUMMARY_ACC_2 = 34;
	[System.NonSerialized]
	public static int TEXT_SUMMARY_ACC_3 = 35;
	[System.NonSerialized]
	public static int TEXT_SUMMARY_ACC_4 = 36;
	[System.NonSerialized]
	public static int TEXT_SUMMARY_ACC_5 = 37;
	[System.NonSerialized]
	public static int TEXT_SUMMARY_STATS = 38;
	[System.NonSerialized]
	public static int TEXT_ABOUT_US_OPTION = 39;
	[System.NonSerialized]
	public static int TEXT_SOUND_ON = 40;
	[System.NonSerialized]
	public static int TEXT_SOUND_OFF = 41;
	[System.NonSerialized]
	public static int TEXT_BACK = 42;
	[System.NonSerialized]
	public static int TEXT_FULL_GAME = 43;
	[System.NonSerialized]
	public static int TEXT_STAGE = 44;
	[System.NonSerialized]
	public static int TEXT_CLEAR = 45;
	
	
	
	/// <summary>
	/// The list chosen by Initialize. It is null until Initialize has run, and afterwards it is the
	/// same object as one of the five per-language lists below.
	/// </summary>
	[System.NonSerialized]
	public static Array library;
	[System.NonSerialized]
	public static string language;
	
	/// <summary>
	/// Set at the very start of Initialize, so any later call returns without rebuilding. Nothing
	/// in this class resets it, so the language picked by the first call stays for the rest of the
	/// session.
	/// </summary>
	[System.NonSerialized]
	public static bool isInitialized=false;
	
	/// <summary>
	/// Per-language source lists. After Initialize, every one except the selected list has been
	/// cleared, leaving it empty but not null.
	/// </summary>
	[System.NonSerialized]
	private static Array textLibraryES;
	[System.NonSerialized]
	private static Array textLibraryEN;
	[System.NonSerialized]
	private static Array textLibraryDE;
	[System.NonSerialized]
	private static Array textLibraryFR;
	[System.NonSerialized]
	private static Array textLibraryTR;
	
	/// <summary>
	/// Builds all five lists the first time it runs, then keeps one and empties the others. The
	/// isInitialized guard turns every later call into a no-op.
	/// </summary>
	public static void  Initialize (){
		
		if(!isInitialized)
		{
			
			// Because the flag is set before the lists are built, a later call never rebuilds,
			// even if this one stopped partway.
			isInitialized=true;
			
			// English block. The Add order is the id order: the first Add is id 0, each following
			// Add is the next id, and TEXT_CLEAR ends the block at 45.
			textLibraryEN= new Array();
			textLibraryEN.Add(string.Empty);
			// Id 1 is TEXT_CREDITS, a multi-line credits text. Its leading newlines push the first
			// visible line down inside whatever area draws it.
			textLibraryEN.Add("\n\n\nAN ORIGINAL\nBRIGHTFALL STUDIO GAME\n\nPROGRAMMER:\nMARTIN ROWE.\n\nGRAPHICS:\nPETER LANE\nOSCAR VIDAL\n\nCOPYRIGHT BRIGHTFALL STUDIO 2012.\n\nINFO@BRIGHTFALL.EXAMPLE\n\nWWW.GAMES.BRIGHTFALL.EXAMPLE\n\nVISIT OUR WEB.");
			textLibraryEN.Add(string.Empty);
			textLibraryEN.Add("YES");
			textLibraryEN.Add("NO");
			// ACCEPT and CANCEL carry a newline before the word in every language, and a newline
			// follows it in each block, which adds vertical space when the word is drawn as a
			// label.
			textLibraryEN.Add("\nACCEPT\n");
			textLibraryEN.Add("\nCANCEL\n");
			textLibraryEN.Add(string.Empty);
			textLibraryEN.Add("BACK TO MENU?");
			textLibraryEN.Add("LOADING . . . ");
			textLibraryEN.Add("START");
			textLibraryEN.Add("CONTINUE");
			textLibraryEN.Add("MORE GAMES");
			textLibraryEN.Add("LEVEL");
			textLibraryEN.Add("GAME OVER");
			textLibraryEN.Add("¿SAVE PROGRESS?");
			textLibraryEN.Add("-PERFECT-");
			textLibraryEN.Add("BONUS");
			textLibraryEN.Add("(SCORE X 2)");
			textLibraryEN.Add("RETRY?");
			textLibraryEN.Add("GREAT SHOT");
			textLibraryEN.Add("SHOT POWER!!!");
			textLibraryEN.Add("ACCESS TO THE SYSTEM . . .\n\n\nINITIALIZING . . .\n\n\nTRAINING AREA\n\n\nTEST SHOOTING ACCURACY\n\n\n             CODENAME: GIBSON ");
			textLibraryEN.Add("ENTERING");
			textLibraryEN.Add("ENTERING");
			textLibraryEN.Add("-TOUCH THE SCREEN-");
			textLibraryEN.Add("EXTRA TIME!!!");
			textLibraryEN.Add("FROZEN TIME!!!");
			textLibraryEN.Add("SHOCK WAVE!!!");
			textLibraryEN.Add("SHOTS ");
			textLibraryEN.Add("SUCCESFULL SHOTS ");
			textLibraryEN.Add("ACCURACY ");
			textLibraryEN.Add("SCORE ");
			
			// Ids 33 to 37, the five rating captions, follow directly after TEXT_SUMMARY_SCORE.
			// Blank lines between Add calls do not affect numbering.
			textLibraryEN.Add("MONKEY WITH A GUN");
			textLibraryEN.Add("ARE U DRUNK?");
			textLibraryEN.Add("GOOD BOY!");
			textLibraryEN.Add("EAGLE EYE!!");
			textLibraryEN.Add("----GOD----");
			// Id 38 starts with a comma and ends with three newlines. Text concatenated before it
			// is therefore followed by a comma, and text concatenated after it starts three lines
			// down.
			textLibraryEN.Add(", STATS: \n\n\n");
			textLibraryEN.Add("ABOUT US");
			textLibraryEN.Add("SOUND ON");
			textLibraryEN.Add("SOUND OFF");
			
			textLibraryEN.Add("BACK");
			textLibraryEN.Add("Click here to get this game with no ads");
			
			textLibraryEN.Add("Level");
			textLibraryEN.Add("clear!");
			
			
			// Spanish block, with the same 46 positions as the English one.
			textLibraryES= new Array();
			textLibraryES.Add(string.Empty);
			textLibraryES.Add("\n\n\nUN JUEGO ORIGINAL DE\nBRIGHTFALL STUDIO\n\nPROGRAMADO POR:\nMARTIN ROWE.\n\nGRAFICOS:\nPETER LANE\nOSCAR VIDAL\n\nCOPYRIGHT BRIGHTFALL STUDIO 2012.\n\nINFO@BRIGHTFALL.EXAMPLE\n\nWWW.GAMES.BRIGHTFALL.EXAMPLE\n\nVISITA NUESTRA PAGINA WEB.");
			textLibraryES.Add(string.Empty);
			textLibraryES.Add("SI");
			textLibraryES.Add("NO");
			textLibraryES.Add("\nACCEPTAR\n");
			textLibraryES.Add("\nCANCELAR\n");
			textLibraryES.Add(string.Empty);
			textLibraryES.Add("VOLVER AL MENU?");
			textLibraryES.Add("CARGANDO . . . ");
			textLibraryES.Add("COMENZAR");
			textLibraryES.Add("CONTINUAR");
			textLibraryES.Add("MAS JUEGOS");
			textLibraryES.Add("NIVEL");
			textLibraryES.Add("JUEGO TERMINADO");
			textLibraryES.Add("¿GUARDAR PROGRESO?");
			textLibraryES.Add("PERFECTO");
			textLibraryES.Add("BONUS");
			textLibraryES.Add("(PUNTUACION X 2)");
			textLibraryES.Add("REINTENTARLO?");
			textLibraryES.Add("BUEN TIRO");
			textLibraryES.Add("SUPER DISPARO!!!");
			textLibraryES.Add("ACCEDIENDO AL SISTEMA . . .\n\n\nINICIANDO . . .\n\n\nAREA DE ENTRENAMIENTO\n\n\nTEST DE PUNTERIA\n\n\n             NOMBRE EN CLAVE: GIBSON ");
			textLibraryES.Add("ENTRANDO");
			textLibraryES.Add("ENTRANDO");
			textLibraryES.Add("-TOCA LA PANTALLA-");
			textLibraryES.Add("TIEMPO EXTRA!!!");
			textLibraryES.Add("TIEMPO CONGELADO!!!");
			textLibraryES.Add("ONDA EXPANSIVA!!!");
			textLibraryES.Add("DISPAROS ");
			textLibraryES.Add("DISPAROS ACERTADOS: ");
			textLibraryES.Add("PUNTERIA");
			textLibraryES.Add("PUNTUACION ");
			
			textLibraryES.Add("MONO CON PISTOLA");
			textLibraryES.Add("¿HAS BEBIDO HOY?");
			textLibraryES.Add("BUEN CHICO!");
			textLibraryES.Add("OJO DE HALCON!");
			textLibraryES.Add("----DIOS----");
			textLibraryES.Add(", ESTADISTICAS: \n\n\n");
			textLibraryES.Add("CREDITOS");
			textLibraryES.Add("ACTIVAR SONIDO");
			textLibraryES.Add("DESACTIVAR SONIDO");
			textLibraryES.Add("VOLVER");
			
			textLibraryES.Add("Pulsa aqui para obtener la version sin publicidad");
			
			textLibraryES.Add("Planta");
			textLibraryES.Add("completado!");
			
			
			// German block. The ids are simply the consecutive Add calls, counted from 0.
			textLibraryDE = new Array();
			                 
			textLibraryDE.Add(string.Empty);
			textLibraryDE.Add("\n\nEIN ORIGINELLES SPIEL\n\nBRIGHTFALL STUDIO.\n\n\nPRODUZIERT UND PROGRAMMIERT VON:\n\nMARTIN ROWE\n\nPETER LANE\n\n\nGRAFIK :\n\nPETER LANE\n\nOSCAR VIDAL\n\n\nCOPYRIGHT BRIGHTFALL STUDIO\n2012.\n\n\n\nWWW.BRIGHTFALL.EXAMPLE\n\n\nBESUCHEN SIE UNSERE WEBSITE B");
			textLibraryDE.Add(string.Empty);
			textLibraryDE.Add("JA");
			textLibraryDE.Add("NICHT");
			textLibraryDE.Add("\nAKZEPTIEREN\n");
			textLibraryDE.Add("\nKÜNDIGEN\n");
			textLibraryDE.Add(string.Empty);
			textLibraryDE.Add("ZURÜCK ZUM MENÜ?");
			textLibraryDE.Add("LADEN ...");
			textLibraryDE.Add("START");
			textLibraryDE.Add("CONTINUE");
			textLibraryDE.Add("MEHR SPIELE");
			textLibraryDE.Add("EBENE");
			textLibraryDE.Add("GAME OVER");
			textLibraryDE.Add("SAVE FORTSCHRITT?");
			textLibraryDE.Add("-PERFECT-");
			textLibraryDE.Add("BONUS");
			textLibraryDE.Add("(PARTITUR X 2)");
			textLibraryDE.Add("WIEDERHOLEN?");
			textLibraryDE.Add("GREAT SHOT");
			textLibraryDE.Add("POWER SHOT !!!");
			textLibraryDE.Add("ZUGRIFF AUF DAS SYSTEM... \n\n\n STARTEN ... \n\n\nÜBUNGSGELÄNDE \n\n\nTEST SCHUSSGENAUIGKEIT \n\n\n              CODENAME: GIBSON");
			textLibraryDE.Add("EINGABE");
			textLibraryDE.Add("EINGABE");
			textLibraryDE.Add("-BERÜHREN SIE DEN BILDSCHIRM-");
			textLibraryDE.Add("EXTRA TIME !!!");
			textLibraryDE.Add("GEFRORENE ZEIT !!!");
			textLibraryDE.Add("SHOCK WAVE !!!");
			textLibraryDE.Add("SHOTS");
			textLibraryDE.Add("ERFOLGREICHE SHOTS");
			textLibraryDE.Add("GENAUIGKEIT");
			textLibraryDE.Add("PARTITUR");
			textLibraryDE.Add("MONKEY WITH A GUN");
			textLibraryDE.Add("ARE U BETRUNKEN?");
			textLibraryDE.Add("GOOD BOY!");
			textLibraryDE.Add("EAGLE EYE!");
			textLibraryDE.Add("---- GOD ---- ");
			textLibraryDE.Add("STATS: \n \n \n");
			textLibraryDE.Add("ÜBER UNS");
			textLibraryDE.Add("SOUND AUF");
			textLibraryDE.Add("SOUND OFF");
			textLibraryDE.Add("ZURÜCK");
			textLibraryDE.Add("Hier klicken um das spiel ohne werbung zu bekommen");
			textLibraryDE.Add("Ebene");
			textLibraryDE.Add("beendet!");
			
			// French block, following the same 46-position order.
			textLibraryFR = new Array();
			textLibraryFR.Add(string.Empty);
			textLibraryFR.Add("\n\nUN JEU ORIGINAL\n\nBRIGHTFALL STUDIO.\n\n\nPRODUIT ET PROGRAMMÉ PAR:\n\nMARTIN ROWE\n\nPETER LANE\n\n\nGRAPHISME :\n\nPETER LANE\n\nOSCAR VIDAL\n\n\nCOPYRIGHT BRIGHTFALL STUDIO\n2012.\n\n\n\nWWW.BRIGHTFALL.EXAMPLE\n\n\nVISITEZ NOTRE SITE WEB");
			textLibraryFR.Add(string.Empty);
			textLibraryFR.Add("OUI");
			textLibraryFR.Add("NON");
			textLibraryFR.Add("\nACCEPTER \n");
			textLibraryFR.Add("\nANNULER \n");
			textLibraryFR.Add(string.Empty);
			textLibraryFR.Add("RETOUR AU MENU?");
			textLibraryFR.Add("CHARGEMENT EN COURS ...");
			textLibraryFR.Add("DÉMARRER");
			textLibraryFR.Add("CONTINUER");
			textLibraryFR.Add("PLUS DE JEUX");
			textLibraryFR.Add("NIVEAU");
			textLibraryFR.Add("GAME OVER");
			textLibraryFR.Add("ENREGISTRER LE PROGRÈS?");
			textLibraryFR.Add("-PARFAIT-");
			textLibraryFR.Add("BONUS");
			textLibraryFR.Add("(SCORE X 2)");
			textLibraryFR.Add("RÉESSAYER?");
			textLibraryFR.Add("GRAND COUP");
			textLibraryFR.Add("POWER SHOT !!!");
			textLibraryFR.Add("L'ACCÈS AU SYSTÈME ... \n\n\nINITIALISATION ... \n\nZONE D'ENTRAÎNEMENT\n\nPRÉCISION DE TIR TEST \n\n\n              CODENAME: GIBSON");
			textLibraryFR.Add("ENTRER");
			textLibraryFR.Add("ENTRER");
			textLibraryFR.Add("-TOUCHEZ L'ÉCRAN-");
			textLibraryFR.Add("TEMPS SUPPLÉMENTAIRE !!!");
			textLibraryFR.Add("FROZEN TIME !!!");
			textLibraryFR.Add("ONDE DE CHOC !!!");
			textLibraryFR.Add("COUPS");
			textLibraryFR.Add("TIR RÉUSSIE");
			textLibraryFR.Add("PRÉCISION");
			textLibraryFR.Add("SCORE");
			textLibraryFR.Add("SINGE AVEC UNE ARME À FEU");
			textLibraryFR.Add("ARE U IVRE?");
			textLibraryFR.Add("BON GARÇON");
			textLibraryFR.Add("EAGLE EYE!");
			textLibraryFR.Add("---- DIEU -----");
			textLibraryFR.Add("LES STATISTIQUES: \n \n \n");
			textLibraryFR.Add("A PROPOS");
			textLibraryFR.Add("SONORE SUR");
			textLibraryFR.Add("SON DÉSACTIVÉ");
			textLibraryFR.Add("RETOUR");
			textLibraryFR.Add("Cliquez ici pour obtenir ce jeu avec aucune annonce");
			textLibraryFR.Add("Niveau");
			textLibraryFR.Add("terminé!");
			// Turkish block, following the same 46-position order.
			textLibraryTR = new Array();
			textLibraryTR.Add(string.Empty);
			textLibraryTR.Add("\n\n\nORİJİNAL\nBRIGHTFALL STUDIO OYUNU\n\nPROGRAMCI:\nMARTIN ROWE.\n\nGRAFİKLER:\nPETER LANE\nOSCAR VIDAL\n\nTELİF HAKKI BRIGHTFALL STUDIO 2012.\n\nINFO@BRIGHTFALL.EXAMPLE\n\nWWW.GAMES.BRIGHTFALL.EXAMPLE\n\nWEBSİTEMİZİ ZİYARET EDİN.,");
			textLibraryTR.Add(string.Empty);
			textLibraryTR.Add("EVET");
			textLibraryTR.Add("HAYIR");
			textLibraryTR.Add("\nKABUL ET\n,");
			textLibraryTR.Add("\nİPTAL\n,");
			textLibraryTR.Add(string.Empty);
			textLibraryTR.Add("MENÜYE DÖN");
			textLibraryTR.Add("YÜKLENİYOR ...");
			textLibraryTR.Add("BAŞLA");
			textLibraryTR.Add("DEVAM ET");
			textLibraryTR.Add("DAHA FAZLA OYUN");
			textLibraryTR.Add("SEVİYE");
			textLibraryTR.Add("OYUN BİTTİ");
			textLibraryTR.Add("KAYDET");
			textLibraryTR.Add("-MÜKEMMEL-");
			textLibraryTR.Add("BONUS");
			textLibraryTR.Add("(SKOR X 2)");
			textLibraryTR.Add("YENİDEN DENE");
			textLibraryTR.Add("MÜKEMMEL VURUŞ");
			textLibraryTR.Add("VURUŞ GÜCÜ!!!");
			textLibraryTR.Add("SİSTEME ERİŞİM . . .\n\n\nBAŞLATILIYOR. . .\n\n\nEĞİTİM BÖLGESİ\n\n\nATIŞ İSABET TESTİ\n\n\n             KODADI: GIBSON ");
			textLibraryTR.Add("GİRME");
			textLibraryTR.Add("GİRME");
			textLibraryTR.Add("-EKRANA DOKUN-,-");
			textLibraryTR.Add("EKSTRA SÜRE!!!");
			textLibraryTR.Add("DONAN SÜRE!!!");
			textLibraryTR.Add("ŞOK DALGASI!!!");
			textLibraryTR.Add("ATIŞ");
			textLibraryTR.Add("BAŞARILI ATIŞ");
			textLibraryTR.Add("İSABET ");
			textLibraryTR.Add("SKOR");
			textLibraryTR.Add("SİLAHLI MAYMUN");
			textLibraryTR.Add("SARHOŞ MUSUN?");
			textLibraryTR.Add("AFERİN!");
			textLibraryTR.Add("KARTAL GÖZ!!");
			textLibraryTR.Add("---- TANRI -----");
			textLibraryTR.Add(", DURUM: \n\n\n");
			textLibraryTR.Add("HAKKIMIZDA");
			textLibraryTR.Add("SES AÇIK");
			textLibraryTR.Add("SES KAPALI");
			textLibraryTR.Add("GERİ");
			textLibraryTR.Add("Oyunu reklamsız almak için buraya tıklayın,");
			textLibraryTR.Add("Seviye");
			textLibraryTR.Add("temizle!");
			
			
			
			// C# == on strings is exact and case-sensitive. "es" selects Spanish, but "ES" or
			// "es-ES" falls through to the English branch, as do null and any code not listed
			// here.
			if(GameManager.LANGUAGE=="es")
			{
				library= textLibraryES;
				// The lists not chosen are emptied. library holds a reference to the chosen list,
				// so these Clear calls must never include it.
				textLibraryEN.Clear();
				textLibraryDE.Clear();
				textLibraryFR.Clear();
				textLibraryTR.Clear();
			}
			else if(GameManager.LANGUAGE=="de")
			{
				library= textLibraryDE;
				textLibraryEN.Clear();
				textLibraryES.Clear();
				textLibraryFR.Clear();
				textLibraryTR.Clear();
			}
			else if(GameManager.LANGUAGE=="fr")
			{
				library= textLibraryFR;
				textLibraryEN.Clear();
				textLibraryDE.Clear();
				textLibraryES.Clear();
				textLibraryTR.Clear();
			}
			else if(GameManager.LANGUAGE=="tr")
			{
				library= textLibraryTR;
				textLibraryEN.Clear();
				textLibraryDE.Clear();
				textLibraryES.Clear();
				textLibraryFR.Clear();
			}
			else
			{
				// English is the default for any LANGUAGE value not matched above.
				library= textLibraryEN;
				textLibraryES.Clear();
				textLibraryDE.Clear();
				textLibraryFR.Clear();
				textLibraryTR.Clear();
			}
		}
		
		
	}
	
	/// <summary>
	/// Returns the entry at position id of the selected list, cast to string. It needs Initialize
	/// to have run, because library is null before that, and an id from 0 to 45. For example,
	/// GetString(TEXT_YES) reads position 3, which is "YES" in English and "SI" in Spanish.
	/// </summary>
	public static string GetString (int id){
		return (string)library[id];

	}
	
	
}
