/*
 * On touch-up, shows a popup with two buttons, both labelled from config. DoExit quits the
 * application and CancelExit does nothing. Update tracks fullscreen changes and schedules
 * toggleExitTab one second after each change.
 */
using UnityEngine;
using System.Collections;

public class BBExitGamePrompt : MonoBehaviour
	{
	private bool isFullscreen;
	
		// Use this for initialization
		void Start()
		{
			Invoke("initExitTab", 0.5f);
			isFullscreen = BBGameScreen.isFullscreen();
		}
	
		void initExitTab()
		{
		}
		
		void toggleExitTab()
		{
		}
		
		// Update is called once per frame
		void Update()
		{
			if(BBGameScreen.isFullscreen() != isFullscreen) {
				Invoke("toggleExitTab", 1f);
				isFullscreen = BBGameScreen.isFullscreen();
			}			
		}
		
		
		void doTouchUp()
		{
			var message = BBConfigManager.instance.stringForKey("desktop exit prompt");
			var buttonTexts = new ArrayList();
			buttonTexts.Add(BBConfigManager.instance.stringForKey("desktop exit confirm"));
			buttonTexts.Add(BBConfigManager.instance.stringForKey("desktop exit cancel"));
			var methods = new ArrayList();
			// The method names line up by index with buttonTexts, so the confirm text calls DoExit
			// and the cancel text calls CancelExit.
			methods.Add("DoExit");
			methods.Add("CancelExit");
			BBPopupController.instance.popupMultiButton(message, buttonTexts, methods, gameObject);
		}
		
		public void DoExit()
		{
			Application.Quit();
		}
		
		public void CancelExit()
		{	
		}


	}
