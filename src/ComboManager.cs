/*
 * A lazily created singleton that counts actions made within 3 seconds of the last one. It shows
 * the time left in that window on ComboSlider.
 */
using UnityEngine;

using System;

public class ComboManager {
	
	private static ComboManager _instance;
	
	private ComboManager(){
		_combo = 0;
	}
	
	private int _combo;
	
	private const int COMBO_TIME_GAP = 3000;
	private DateTime lastComboTime;
	
	public static ComboManager GetInstance(){
		if(_instance==null){
			_instance = new ComboManager();
		}
		return _instance;
	}
	
	public void Start(){
		_combo = 0;
		lastComboTime = DateTime.Now;
	}
	
	public void Wrong(){
		_combo = 0;
	}
	
	public void Action(){
			DateTime nowTime = DateTime.Now;
			TimeSpan span = nowTime.Subtract(lastComboTime);
			// If more than 3000 ms have passed, the chain resets to 0. Before Start is called,
			// lastComboTime holds DateTime's default, so the first Action also resets.
			if(span.TotalMilliseconds>COMBO_TIME_GAP){
				_combo = 0;
				ComboSlider.GetInstance().UpdateAmt(0.0f);
			}else{
				_combo++;
			}
			lastComboTime = DateTime.Now;
			ComboSlider.GetInstance().UpdateAmt(1.0f);
			
			// The first action of a chain adds 0 and a quick follow-up adds 10, since combo 1
			// times 10 is 10.
			GameView.GetInstance().AddScoreByCombo(_combo*10);
		
	}
	
	public int GetCombo(){
		DateTime nowTime = DateTime.Now;
		TimeSpan span = nowTime.Subtract(lastComboTime);
		if(span.TotalMilliseconds>COMBO_TIME_GAP){
			_combo = 0;
			ComboSlider.GetInstance().UpdateAmt(0.0f);
		}else{
			// The slider shows the share of the window left: 1500 ms after an action gives 1 - 0.5
			// = 0.5.
			ComboSlider.GetInstance().UpdateAmt(1.0f - (float)(nowTime.Subtract(lastComboTime).TotalMilliseconds/COMBO_TIME_GAP));
		}
		
		return _combo;
	}
}
