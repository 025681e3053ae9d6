/*
 * Keeps static tutorial overlay state and draws it. setTutorial is called every frame with the
 * current text: it only resets the state when the text changes, and otherwise adds to timeAlive.
 * drawTutorialBox draws the image panel and the text bar, and after one second shows a continue
 * prompt. A click on that prompt calls clearTutorial, which advances through text parts and
 * increments tutorialState when a tutorial finishes.
 */
using System;
using System.Linq;

using UnityEngine;


public class TutorialRenderer
{
	public static int ENDED_ARENA_1 = 14;
	public static int ENDED_ARENA_2 = 23;
	public static int ENDED_MAIN_1 = 2;
	public static int ENDED_FLEET_1 = 3;
	
	public static int tutorialState = 0;
	public static int highestTutorialState = 0;
	
	static bool nextButton;
	static string text;
	static string[] textParts;
	static int partId;
	static int shape;
	static int image;
	static float timeAlive;
	
	public TutorialRenderer()
	{
	}
	
	public static bool tutorialActive()
	{
		return text!=null || textParts!=null;
	}
	
	
	public static void setTutorial(int imageIn, int shapeIn, string textIn)
	{
		setTutorial(imageIn, shapeIn, textIn, false);
	}
	
	public static void setTutorial(int imageIn, int shapeIn, string textIn, bool nextButtonIn)
	{
		// Time builds up only on frames without a mouse release, so the continue prompt appears
		// after about one second of repeated calls.
		if(!Input.GetMouseButtonUp(0))
		{
			timeAlive+=Time.deltaTime;
		}
		// String != compares contents, so passing the same text each frame does not reset the
		// state.
		if(text!=textIn)
		{
			image = imageIn;
			shape = shapeIn;
			text = textIn;
			textParts = null;
			nextButton = nextButtonIn;
			timeAlive = 0;
		}
	}
	
	public static void setTutorial(int imageIn, int shapeIn, string[] textPartsIn, bool nextButtonIn)
	{
		if(!Input.GetMouseButtonUp(0))
		{
			timeAlive+=Time.deltaTime;
		}
		// Only the first part is compared, so a new array with the same first part keeps the
		// current partId.
		if(textParts==null || !textParts[0].Equals(textPartsIn[0]))
		{
			image = imageIn;
			shape = shapeIn;
			textParts = textPartsIn;
			partId = 0;
			text = null;
			nextButton = nextButtonIn;
			timeAlive = 0;
		}
	}
	
	/// <summary>
	/// Unlike clearTutorial, this hides the tutorial without advancing tutorialState.
	/// </summary>
	public static void hideTutorial()
	{
		text = null;
		textParts = null;
	}
	public static void clearTutorial()
	{
		if(text!=null)
		{
			tutorialState++;
			text = null;
		}
		else if(textParts!=null)
		{
			Debug.Log("Increasing part id from "+partId+" of "+textParts.Length);
			partId++;
			timeAlive = 0;
			// Example: with three parts, the third clear takes partId from 2 to 3, clears
			// textParts and adds one to tutorialState.
			if(partId>=textParts.Length)
			{
				textParts = null;
				tutorialState++;
			}
		}
	}
	
	public static void drawTutorialBox()
	{
		// highestTutorialState is updated before the early return, so it tracks progress even
		// while nothing is shown.
		if(tutorialState>highestTutorialState)
		{
			highestTutorialState = tutorialState;
		}
		if(text==null && textParts==null)
			return;
		
		string txt = text;
		if(txt==null)
		{
			txt = textParts[partId];
		}
		
		int tutW = 256;
		int textW = 512;
		int textH = 128;
		int tutH = GameCore.originalHeight;
		int tutX = GameCore.originalWidth-tutW;
		int textX = GameCore.originalWidth-tutW*3/4-textW;
		int textY = GameCore.originalHeight-textH;
		int tutY = 0;
		int nextButtonY = 0;
		
		
		// Shapes 1 and 3 put the image panel on the left with the text to its right. Shapes 2 and
		// up move the text bar to the top and the continue bar to the bottom.
		if (shape==1 || shape==3)
		{
			textX = tutW*3/4;
			tutX = 0;
		}
		
		if(shape>=2)
		{
			textY = 0;
			tutY = textH;
			nextButtonY = GameCore.originalHeight-32;
		}
		
		
		GUI.color = new Color(0,0,0,0.5f);
		
		GUI.Box(new Rect(0,textY,GameCore.originalWidth, textH), string.Empty, GUI.skin.customStyles[3]);
		GUI.Box(new Rect(tutX,tutY,tutW, GameCore.originalHeight-textH), string.Empty, GUI.skin.customStyles[3]);
		
		GUI.color = Color.white;
		
		Gfx.inst.DrawPig(tutX,0,tutW,tutH,image);
		
		GameCore.setFont(24);
		GUI.Box (new Rect(textX,textY, textW, textH), txt, GUI.skin.customStyles[3]);
		if(timeAlive>1)
		{
			
			if(nextButton)
			{
				GameCore.setFont(18);
				GUI.Box (new Rect(0,nextButtonY, GameCore.originalWidth, 32), Text.CLICK_TO_CONTINUE, GUI.skin.customStyles[3]);
			}
			
			// A click here only advances the tutorial when nextButton is set, and only after
			// timeAlive passes one second.
			if(nextButton && Input.GetMouseButtonUp(0))
			{
				clearTutorial();
			}
		}
	}
}
