using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;

public static class Tools3WG
{
	/// <summary>
	/// These flags are shared by every call on every panel, so a scale started on one object holds
	/// back the scale steps of any other until its tween completes.
	/// </summary>
	public static bool isScalingCanvasFromGameObjectUp = false;
	public static bool isScalingCanvasFromGameObjectDown = false;

	/// <summary>
	/// Get a random GameObject from a given GameObject who is in the defined range
	/// </summary>
	//me : the GameObject that we are checking
	//listeObjects : all the GameObjects's list
	//range : the range in which the me GameObject can find randoms/closest/farest GameObjects
	//Example : me.transform.position FindRandomRange(me, listObj, new Vector2(10.0f, 75.0f));
	public static GameObject FindRandomRange(GameObject me, List<GameObject> listeObjects, Vector2 range)
	{
		List<GameObject> objectList = new List<GameObject> ();
		foreach(GameObject go in listeObjects)
		{
			// Both bounds are exclusive.
			if(Vector3.Distance(me.transform.position, go.transform.position) > range.x && Vector3.Distance(me.transform.position, go.transform.position) < range.y)
			{
				objectList.Add (go);
			}
		}

		if(objectList.Count == 0)
		{
			return null;
		}

		// The integer Random.Range excludes its max, so the index is always valid here.
		return objectList [UnityEngine.Random.Range(0, objectList.Count)];
	}

	/// <summary>
	/// Get a random GameObject from a given GameObject who is in the defined range
	/// </summary>
	//me : the GameObject that we are checking
	//listeObjects : all the GameObjects's array
	//range : the range in which the me GameObject can find randoms/closest/farest GameObjects
	//Example : me.transform.position FindRandomRange(me, listObj, new Vector2(10.0f, 75.0f));
	public static GameObject FindRandomRange(GameObject me, GameObject[] listeObjects, Vector2 range)
	{
		// The array is copied into a new list; a null array throws.
		return FindRandomRange (me, new List<GameObject>(listeObjects), range);
	}


	/// <summary>
	/// Get the nearest GameObject from a given GameObject who is in the defined range
	/// </summary>
	//me : the GameObject that we are checking
	//listeObjects : all the GameObjects's list
	//range : the range in which the me GameObject can find randoms/closest/farest GameObjects
	//Example : me.transform.position FindNearestRange(me, listObj, new Vector2(10.0f, 75.0f));
	public static GameObject FindNearestRange(GameObject me, List<GameObject> listeObjects, Vector2 range)
	{
		GameObject goSaved = null;
		// Starting at range.y keeps only objects strictly inside (range.x, range.y), and each
		// match tightens the bound. Ties keep the first object found; no match, or an empty list,
		// returns null.
		float distSaved = range.y;

		foreach(GameObject go in listeObjects)
		{
			if((Vector3.Distance(me.transform.position, go.transform.position) > range.x) && (Vector3.Distance(me.transform.position, go.transform.position) < distSaved))
			{
				distSaved = Vector3.Distance(me.transform.position, go.transform.position);
				goSaved = go;
			}
		}
		return goSaved;
	}

	/// <summary>
	/// Get the nearest GameObject from a given GameObject who is in the defined range
	/// </summary>
	//me : the GameObject that we are checking
	//listeObjects : all the GameObjects's array
	//range : the range in which the me GameObject can find randoms/closest/farest GameObjects
	//Example : me.transform.position FindNearestRange(me, listObj, new Vector2(10.0f, 75.0f));
	public static GameObject FindNearestRange(GameObject me, GameObject[] listeObjects, Vector2 range)
	{
		return FindNearestRange (me, new List<GameObject>(listeObjects), range);
	}

	/// <summary>
	/// Get the farest GameObject from a given GameObject who is in the defined range
	/// </summary>
	//me : the GameObject that we are checking
	//listeObjects : all the GameObjects's list
	//range : the range in which the me GameObject can find randoms/closest/farest GameObjects
	//Example : me.transform.position FindFarestRange(me, listObj, new Vector2(10.0f, 75.0f));
	public static GameObject FindFarestRange(GameObject me, List<GameObject> listeObjects, Vector2 range)
	{
		GameObject goSaved = null;
		// Starting at range.x keeps only objects strictly inside (range.x, range.y), and each
		// match raises the bound. Ties keep the first object found; no match returns null.
		float distSaved = range.x;

		foreach(GameObject go in listeObjects)
		{
			if((Vector3.Distance(me.transform.position, go.transform.position) > distSaved) && (Vector3.Distance(me.transform.position, go.transform.position) < range.y))
			{
				distSaved = Vector3.Distance(me.transform.position, go.transform.position);
				goSaved = go;
			}
		}
		return goSaved;
	}

	/// <summary>
	/// Get the farest GameObject from a given GameObject who is in the defined range
	/// </summary>
	//me : the GameObject that we are checking
	//listeObjects : all the GameObjects's array
	//range : the range in which the me GameObject can find randoms/closest/farest GameObjects
	//Example : me.transform.position FindFarestRange(me, listObj, new Vector2(10.0f, 75.0f));
	public static GameObject FindFarestRange(GameObject me, GameObject[] listeObjects, Vector2 range)
	{
		return FindFarestRange (me, new List<GameObject>(listeObjects), range);
	}

	//-------------------List tools-----------------------------------------
	public static List<Transform> GetListOfChildren(Transform pathgo)
	{
		List<Transform> tTmp = new List<Transform> ();
		// Enumerating a Transform yields direct children only, in hierarchy order.
		foreach (Transform t in pathgo)
		{
			tTmp.Add(t);
		}
		return tTmp;
	}

	public static float PathPointDistance(List<Transform> LT)
	{
		float d = 0.0f;

		// Sums the consecutive segments: points at 0, 3 and 7 on one line give 3 + 4 = 7. Fewer
		// than two points give 0.
		for(int i = 0; i < LT.Count-1; i++)
		{
			d += Vector3.Distance (LT [i].transform.position, LT [i + 1].transform.position);
		}
		return d;
	}

	// DisplayLife
	public static float PercentToDisplay(float MaxValue, float CurrentValue)
	{
		// This gives a fraction, not a percent: 30 of 120 gives 0.25. A MaxValue of 0 gives
		// Infinity or NaN, not an exception.
		return CurrentValue * 100 / MaxValue / 100;
	}

	//--------------------------------------------------------------------------------------------------
	//Show Window
	public static void ShowMeThatFuckingCanvas(CanvasGroup Cg, bool ShouldFade)
	{
		Cg.alpha = 1;


		Cg.interactable = true;
		Cg.blocksRaycasts = true;
	}
	//--------------------------------------------------------------------------------------------------
	//Hide Window
	public static void HideMeThatFuckingCanvas(CanvasGroup Cg, bool ShouldFade)
	{
		Cg.alpha = 0;

		Cg.interactable = false;
		Cg.blocksRaycasts = false;
	}
		
	//--------------------------------------------------------------------------------------------------
	// SHOW Window's from gameObject dor HUD (add fade and scale (little bounce like facebook button like))
	public static void ShowMeCanvasFromGameObject(GameObject go, bool ShouldFade, bool ShouldScale)
	{
		CanvasGroup _goCg = go.GetComponent<CanvasGroup> ();
		// Only the x scale is read, and it is applied to all three axes.
		float initialScale = _goCg.transform.localScale.x;
		RectTransform rt = _goCg.GetComponent<RectTransform> ();

		if(ShouldScale)
		{
			// The shrink step starts only when neither scale tween is running; the grow step below
			// starts whenever no grow tween is running, and waits for the 0.1 s shrink to end.
			if (Tools3WG.isScalingCanvasFromGameObjectDown == false && Tools3WG.isScalingCanvasFromGameObjectUp == false) {
				isScalingCanvasFromGameObjectDown = true;
				rt.DOScale (new Vector3(initialScale/2f, initialScale/2f, initialScale/2f), 0.1f).OnComplete (() => {
					isScalingCanvasFromGameObjectDown = false;
				});

			}

			if (Tools3WG.isScalingCanvasFromGameObjectUp == false) {
				isScalingCanvasFromGameObjectUp = true;
				rt.DOScale (new Vector3(initialScale, initialScale, initialScale), 0.75f).SetDelay(0.1f).OnComplete(() => {
					isScalingCanvasFromGameObjectUp = false;
				});
			}
		}

		if(ShouldFade)
			_goCg.DOFade (1.0f, 0.55f).SetDelay(0.05f);
		else
			_goCg.alpha = 1;

		// Input is enabled at once, even while the fade is still running.
		_goCg.interactable = true;
		_goCg.blocksRaycasts = true;
	}
		
	//--------------------------------------------------------------------------------------------------
	//Display
	public static string FormatSeconds(float elapsed)
	{
		// Truncates to whole centiseconds. 125.678 s gives 12567, which is 2 minutes and 5
		// seconds, so "02:05". Minutes are not capped: 3700 s gives "61:40".
		int centiseconds = (int)(elapsed * 100.0f);
		int minutes = centiseconds / (60 * 100);
		centiseconds -= minutes * (60 * 100);
		int seconds = centiseconds / 100;
		centiseconds -= seconds * 100;
			
		// {00:00} and {01:00} are arguments 0 and 1, each padded to two digits.
		return string.Format("{00:00}:{01:00}", minutes, seconds);
	}
	//---------------------------------------------------------------------------
	public static string FormatSecondToMs(float elapsed)
	{
		if (elapsed <= 0)
			return "00:00:000";
		
		TimeSpan time = TimeSpan.FromSeconds(elapsed);  
		
		// Hours are dropped: 65.25 s gives "01:05:250", but 3725.5 s gives "02:05:500".
		return string.Format("{0:D2}:{1:D2}:{2:D3}",  
			time.Minutes,   
			time.Seconds,   
			time.Milliseconds);
	}
	//--------------------------------------------------------------------------------------------------
	// HIDE Window's from gameObject for HUD (add fade and scale (little bounce like facebook button like))
	public static void HideMeCanvasFromGameObject(GameObject go, bool ShouldFade)
	{
		CanvasGroup _goCg = go.GetComponent<CanvasGroup> ();

		if(ShouldFade)
			_goCg.DOFade (0f, 0.55f);
		else
			_goCg.alpha = 0;

		// Input is cut at once, so the panel stops taking clicks while it is still fading out.
		_goCg.interactable = false;
		_goCg.blocksRaycasts = false;
	}
		
	//--------------------------------------------------------------------------------------------------
	//Show for duration and hide, usefull for pop up message
	public static void ShowThenHideCanvasGroup(CanvasGroup cg, float showTime, float showDelay = 0)
	{
		if(cg != null){
			// Timeline: showDelay, a 0.55 s fade in, showTime held, then a 0.55 s fade out; with
			// showDelay 0 and showTime 2 the group is hidden again after 3.1 s. Only alpha
			// changes; a null group does nothing.
			cg.DOFade (1.0f, 0.55f).SetDelay(showDelay).OnComplete (() => {
				cg.DOFade (0.0f, 0.55f).SetDelay (showTime);
			});
		}
	}

	//--------------------------------------------------------------------------------------------------
	public static void ShowThenHideCanvasGroup(CanvasGroup cg, float showTime, float appearDuration, float showDelay = 0)
	{
		if(cg != null){
			cg.DOFade (1.0f, appearDuration).SetDelay(showDelay).OnComplete (() => {
				cg.DOFade (0.0f, 0.55f).SetDelay (showTime);
			});
		}
	}

	//--------------------------------------------------------------------------------------------------
	// GET CanvasGroup
	public static CanvasGroup GetCanvasFromGameObject(GameObject go)
	{
		if(go == null)
			return null;

		return go.GetComponent<CanvasGroup> ();
	}

	//--------------------------------------------------------------------------------------------------
	// GET CanvasGroup
	public static CanvasGroup GetCanvasFromGameObject(string goName)
	{
		// GameObject.Find only returns active objects.
		GameObject goName_ = GameObject.Find (goName);
		if(goName_ == null)
			return null;

		return goName_.GetComponent<CanvasGroup> ();
	}

	//--------------------------------------------------------------------------------------------------
	// Find any child already appointed
	public static GameObject FindChildFromGameObject(GameObject go, string childName)
	{
		if(go == null)
			return null;

		Transform t = go.transform.FindChild (childName);
		if(t == null)
			return null;

		return go.transform.FindChild (childName).gameObject;
	}

	//--------------------------------------------------------------------------------------------------
	// GET Button from child GameObject
	public static Button GetButtonFromChildGameObject(GameObject go, string childName)
	{
		if(go == null)
			return null;

		// Only a null go returns null; the named child must exist.
		return go.transform.FindChild (childName).GetComponent<Button> ();
	}

	//--------------------------------------------------------------------------------------------------
	// GET Text from child GameObject
	public static Text GetTextFromChildGameObject(GameObject go, string childName)
	{
		if(go == null)
			return null;

		return go.transform.FindChild (childName).GetComponent<Text> ();
	}
	//--------------------------------------------------------------------------------------------------
	// GET Image from child GameObject
	public static Image GetImageFromChildGameObject(GameObject go, string childName)
	{
		if(go == null)
			return null;

		return go.transform.FindChild (childName).GetComponent<Image> ();
	}
	//--------------------------------------------------------------------------------------------------
	//@ ADD an implicite action to given button
	public static void AssignButtonAction(Button bt, UnityEngine.Events.UnityAction<object> action, object args = null)
	{
		if (bt == null)
			return;
		
		// This clears listeners added from script, not those set in the Inspector, so calling
		// again replaces the previous action.
		bt.onClick.RemoveAllListeners ();
		bt.onClick.AddListener (() => {
			action(args);
		});
	}

	//--------------------------------------------------------------------------------------------------
	//Canvas extended
	public static void SetCanvasGroupRaycastable(CanvasGroup cg, bool interacts){
		cg.blocksRaycasts = interacts;
	}
	//--------------------------------------------------------------------------------------------------
	//Canvas extended
	public static void SetCanvasGroupInteraction(CanvasGroup cg, bool interacts){
		cg.interactable = interacts;
	}


}
