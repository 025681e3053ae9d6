/*
 * Implements a touch-driven scroll view for Unity's immediate-mode GUI. updateScroll runs each
 * frame: it turns drags of the first touch into scrollPosition changes and decides whether a touch
 * still counts as a press. start and end wrap GUI.BeginScrollView and GUI.EndScrollView, and start
 * returns that press decision. The two must be called as a pair during GUI drawing.
 */
using System;
using System.Linq;

using UnityEngine;


public class TouchArea
{
	public Rect viewRect;
	public Rect scrollViewRect;
	public Vector2 scrollPosition = new Vector2();
	public float overscroll;
	bool onControl;
	
	public TouchArea()
	{
	}
	
	bool canPress = true;
	Vector2 dragOffset = new Vector2();
	public void updateScroll(float deltaTime)
	{
		// overscroll is a countdown in seconds, set to 0.25 when a touch begins. With no touches,
		// canPress only returns to true once it reaches zero.
		overscroll-=deltaTime;
		if(Input.touchCount>=1)
		{
			Touch t = Input.touches[0];
			if(t.phase == TouchPhase.Began)
			{
				// Converts screen pixels to GUI units and flips y, because touch y grows upward
				// while GUI y grows downward. Both axes are divided by guiScaling.x.
				Vector2 pos = new Vector2(t.position.x/GameCore.guiScaling.x, GameCore.originalHeight-t.position.y/GameCore.guiScaling.x);
				
				if(scrollViewRect.Contains(pos))
				{
					dragOffset = new Vector2();
					canPress = true;
					overscroll = 0.25f;
					onControl = true;
				}
			}
			else if((t.phase == TouchPhase.Stationary || t.phase == TouchPhase.Moved) && onControl)
			{
				// x is subtracted and y is added because the y axis is flipped: moving a finger up
				// or left moves the content the same way under it.
				scrollPosition.x -= t.deltaPosition.x/GameCore.guiScaling.x;
				scrollPosition.y += t.deltaPosition.y/GameCore.guiScaling.y;
				// dragOffset gathers total drag distance since touch began; past 10 GUI units the
				// touch counts as a scroll, not a press.
				dragOffset -= t.deltaPosition/GameCore.guiScaling.x;
				if(dragOffset.magnitude>10)
				{
					canPress = false;
				}
			}
			else
			{
				// Any other phase, such as Ended or Canceled, releases control of the drag and
				// allows presses again.
				onControl = false;
				canPress = true;
			}
		}
		else
		{
			if(overscroll<=0)
			{
				canPress = true;
			}
		}
	}
	
	public bool start()
	{
		scrollPosition = GUI.BeginScrollView(scrollViewRect,scrollPosition,viewRect);
		return canPress;
	}
	
	public void end()
	{
		GUI.EndScrollView();
	}
	
	public void setViewRect(Rect viewRect)
	{
		this.viewRect = viewRect;
	}
}
