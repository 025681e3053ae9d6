/*
 * Plays a timed intro sequence. Update counts delay down, and each time it reaches zero it runs
 * the step for the current mode and moves on. Each step sets the caption and button text from
 * Text.introText and picks which scene transform the camera snaps to or drifts toward. OnGUI draws
 * the caption and a button that zeroes delay, which skips to the next step. After the last step a
 * StartNPCBattle RPC is sent, while a three-mesh scientist animation loops on its own.
 */
using UnityEngine;


public class Intro : MonoBehaviour
{
	
	
	public GUISkin skin;
	
	public Camera cam;
	
	public Transform pigPosition;
	public Transform captainPosition;
	public Transform twillyPosition;
	public Transform snailPosition;
	public Transform externPosition;
	
	private Transform lookPosition;
	private Transform scrollPosition;
	
	public MeshRenderer[] scientistAnims;
	
	/// <summary>
	/// Seconds left before the next step runs. Dialogue steps wait 10 seconds and camera changes
	/// wait 0.1 seconds.
	/// </summary>
	private float delay = 5;
	
	private string text;
	private string buttonText;
	
	/// <summary>
	/// Index of the next step to run. Step 14 leaves it at 15, where no branch matches, so the RPC
	/// is sent only once.
	/// </summary>
	private int mode;
	
	void Update ()
	{
		delay -= Time.deltaTime;
		
		if(delay <= 0)
		{
			if(mode == 0)
			{
				mode ++;
				delay = 1;
				text = Text.introText[0];
				// lookPosition is still null here, so the block below substitutes the camera's own
				// transform and eases the camera itself toward externPosition.
				scrollPosition = externPosition;
			}
			else if(mode == 1)
			{
				mode ++;
				delay = 10;
				buttonText = Text.introText[1];
			}
			else if(mode == 2)
			{
				mode ++;
				delay = 0.1f;
				text = null;
				buttonText = null;
			}
			else if(mode == 3)
			{
				mode ++;
				delay = 0.1f;
				lookPosition = pigPosition;
				// Clearing the scroll target makes the camera hold pigPosition's pose exactly
				// instead of drifting.
				scrollPosition = null;
			}
			else if(mode == 4)
			{
				mode ++;
				delay = 10;
				text = Text.introText[2];
				buttonText = Text.introText[3];
			}
			else if(mode == 5)
			{
				mode ++;
				delay = 10;
				text = Text.introText[4];
				buttonText = Text.introText[5];
				// While lookPosition is pigPosition, lookAt moves that scene transform itself
				// toward captainPosition, and the camera copies it.
				scrollPosition = captainPosition;
			}
			else if(mode == 6)
			{
				mode ++;
				delay = 10;
				text = Text.introText[6];
				buttonText = Text.introText[7];
			}
			
			else if(mode == 7)
			{
				mode ++;
				delay = 0.1f;
				text = null;
				buttonText = null;
				lookPosition = snailPosition;
				scrollPosition = null;
			}
			else if(mode == 8)
			{
				mode ++;
				delay = 10;
				text = Text.introText[8];
				buttonText = Text.introText[9];
			}
			else if(mode == 9)
			{
				mode ++;
				delay = 10;
				text = Text.introText[10];
				buttonText = Text.introText[11];
			}
			
			else if(mode == 10)
			{
				mode ++;
				delay = 0.1f;
				text = null;
				buttonText = null;
				lookPosition = externPosition;
			}	
			else if(mode == 11)
			{
				mode ++;
				delay = 10;
				text = Text.introText[12];
				buttonText = Text.introText[13];
			}	
			else if(mode == 12)
			{
				mode ++;
				delay = 10;
				text = Text.introText[14];
				buttonText = Text.introText[15];
				lookPosition = pigPosition;
			}	
			else if(mode == 13)
			{
				mode ++;
				delay = 10;
				text = Text.introText[16];
				buttonText = Text.introText[17];
				scrollPosition = twillyPosition;
			}	
			else if(mode == 14)
			{
				mode ++;
                // Hands control to the battle; 0 is passed as the RPC argument.
                GameCore.inst.networkView.RPC("StartNPCBattle",GameCore.inst.sendMode, 0);
			}	
		}
		
		if(scrollPosition != null)
		{
			if(lookPosition == null)
			{
				lookPosition = cam.transform;
			}
			
			// Each frame covers 0.1 × deltaTime of the remaining gap. At 60 fps that is about
			// 0.17%, so the approach keeps slowing as it nears the target.
			lookAt(scrollPosition, Time.deltaTime * 0.1f);
		}
		
		if(lookPosition != null)
		{
			cam.transform.position = lookPosition.position;
			cam.transform.rotation = lookPosition.rotation;
		}

		// The fractional second drives the frames 0, 1, 2, 1 at 0.25-second boundaries, so the
		// animation ping-pongs once per second.
		float timeMod = Time.timeSinceLevelLoad - (int)Time.timeSinceLevelLoad;
		int frame = 0;
		if(timeMod > 0.25f){
			frame = 1;
		}
		if(timeMod > 0.5f){
			frame = 2;
		}
		if(timeMod > 0.75f){
			frame = 1;
		}
		
		
		// Exactly one of the first three renderers is enabled, so scientistAnims needs at least
		// three entries.
		for(int j=0;j<3;j++)
		{
			scientistAnims[j].enabled = (frame == j);
		}
	}
	
	void lookAt (Transform look, float delta)
	{
		lookPosition.position = Vector3.Slerp(lookPosition.position, look.position, delta);
		lookPosition.rotation = Quaternion.Slerp(lookPosition.rotation, look.rotation, delta);
	}
	
	void OnGUI ()
	{
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, GameCore.guiScaling);
		GUI.skin = skin;
		GameCore.setFont(24);

        if (text != null)
		{
            GUI.Box(new Rect(32, 32, GameCore.originalWidth - 64, 96), string.Empty, skin.customStyles[3]);
            GUI.Label(new Rect(32, 32, GameCore.originalWidth - 64, 96), text);
		}
		
		if(buttonText != null)
		{
			if(GUI.Button(new Rect(GameCore.originalWidth - 300 - 32, GameCore.originalHeight - 75 - 32, 300, 75), buttonText))
			{
				// A zero delay makes the next Update advance at once.
				delay = 0;
			}
		}
	}
}
