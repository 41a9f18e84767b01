/*
 * Static helpers that turn fractional positions into screen pixels and format timers and scores as
 * fixed-width text.
 */
using System;
using UnityEngine;


[Serializable()]
public class CustomTools : MonoBehaviour {


	/// <summary>
	/// Values of magnitude 1 or more pass through as pixels and 0 stays 0; other fractions become
	/// Screen.width + val * 1000, so val -0.25 on an 800-wide screen gives 550.
	/// </summary>
	public static float GetScreenWidthPos(float val) {
		if(val == 0){
			return 0;
		}else if(val <= -1 || val >= 1){
			return val;
		}else{
			return Screen.width + (val * 1000);
		}
	}
	
	
	public static float GetScreenHeightPos(float val) {
		if(val == 0){
			return 0;
		}else if(val <= -1 || val >= 1){
			return val;
		}else{
			return Screen.height + (val * 1000);
		}
	}
	
	
	/// <summary>
	/// Rounds to whole seconds and writes minutes:seconds, each part zero-padded below 10: 125.6
	/// becomes 126, then "02:06".
	/// </summary>
	public static string GetTimerString(float _timer){
		int intTimer = (int)Mathf.Round(_timer);
		return GetTimerDigit(intTimer / 60) + ":" + GetTimerDigit(intTimer % 60);
	}
	
	
	public static object GetTimerDigit(int _digit) {
		if(_digit < 10){
			return "0" + _digit;
		}else{
			return _digit;
		}
	}
	
	
	/// <summary>
	/// Left-pads with zeros to eight characters, so 42 gives "00000042"; numbers of eight digits or
	/// more come back unpadded.
	/// </summary>
	public static string GetScoreDigit(int _digit) {
		if(_digit >= 10){
			if(_digit >= 100){
				if(_digit >= 1000){
					if(_digit >= 10000){
						if(_digit >= 100000){
							if(_digit >= 1000000){
								if(_digit >= 10000000){
									return "" + _digit;
								}else{
									return "0" + _digit;
								}
							}else{
								return "00" + _digit;
							}
						}else{
							return "000" + _digit;
						}
					}else{
						return "0000" + _digit;
					}
				}else{
					return "00000" + _digit;
				}
			}else{
				return "000000" + _digit;
			}
		}else{
			return "0000000" + _digit;
		}
	}
	
	
	/// <summary>
	/// Same padding as GetScoreDigit, but with spaces.
	/// </summary>
	public static string GetScoreDigitSpace(int _digit) {
		if(_digit >= 10){
			if(_digit >= 100){
				if(_digit >= 1000){
					if(_digit >= 10000){
						if(_digit >= 100000){
							if(_digit >= 1000000){
								if(_digit >= 10000000){
									return "" + _digit;
								}else{
									return " " + _digit;
								}
							}else{
								return "  " + _digit;
							}
						}else{
							return "   " + _digit;
						}
					}else{
						return "    " + _digit;
					}
				}else{
					return "     " + _digit;
				}
			}else{
				return "      " + _digit;
			}
		}else{
			return "       " + _digit;
		}
	}
}
