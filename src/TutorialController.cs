/*
 * Runs a scripted tutorial as a chain of steps held in the bScreen flags: a welcome fade, then
 * move, aim and fire prompts, then an enemy spawn, ending on a success or failure screen. Start
 * locks every control except the skip zone. Each step unlocks one more control, and Update
 * advances the flags when the matching touch arrives, with Invoke delaying the next prompt.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TutorialController : MonoBehaviour {

	#region Serialize Variables

	[SerializeField]
	TouchController touchControllerRef;
	[SerializeField]
	GameObject messageBox;
	[SerializeField]
	Text textMessage, messageInBox;
	[SerializeField]
	GameObject leftScreenRef, rightScreenRef;
	[SerializeField]
	RootPoint enemyRootPoint;
	[SerializeField]
	GameObject enemyPrefab, playerRef;

	#endregion

	#region Normal Variables

	/// <summary>
	/// Only one flag is meant to be true at a time; Update tests them in an else-if chain, so the
	/// lowest-numbered true flag decides which step's input is handled.
	/// </summary>
	bool
        bScreen1= true,
        bScreen2=false,
        bScreen3=false,
        bScreen4=false,
        bScreen5=false,
        bScreen6=false,
        bScreen7=false;

	SpawnPoint[] enemySpawnPoint;

	#endregion

	// Use this for initialization
	void Start () 
	{
        SoundManager.Instance.PlayBackgroundMusic(EGameMusic.SOUND_MUSIC_TUTORIAL);

		if(touchControllerRef == null)
		{
			Debug.Log("Touch is NULL");
		}
		else{
			// At first only the skip zone is live. Each later step enables its own control.
			touchControllerRef.GetStick(GameConstants.STICK_WALK).Disable();
            touchControllerRef.GetZone(GameConstants.ZONE_AIM).Disable();
            touchControllerRef.GetZone(GameConstants.ZONE_FIRE).Disable();
			touchControllerRef.GetZone(GameConstants.ZONE_SKIP).Enable();
            touchControllerRef.GetZone(GameConstants.ZONE_FIRE).DisableGUI();
		}


		if(messageBox == null)
		{
			Debug.Log("Message is NULL");
		}
		else{
			messageBox.SetActive(false);
			messageInBox.text = string.Empty;
		}

		if(textMessage == null)
		{
			Debug.Log("Text is NULL");
		}
		else
		{
			textMessage.text = string.Empty;
			// A zero-length fade hides the text at once, so the welcome message can later fade in
			// from fully transparent.
			textMessage.DOFade(0,0);
		}

		if(enemyRootPoint == null)
		{
			Debug.Log("Enemy Root is NULL");
		}
		else{
			enemySpawnPoint = enemyRootPoint.spawnPoints;
		}

		if(playerRef == null)
		{
			Debug.Log("Player is NULL");
		}

		StartTutorialMode();
	
	}

	void StartTutorialMode()
	{
		if(bScreen1)
		{
			SetTextAndShow("Welcome To Tutorial Mode",1f);
		}

	}

	/// <summary>
	/// With _time 1 the timeline is a 1.5 s wait, a fade-in from 1.5 to 2.5 s, and a fade-out
	/// inserted at 5.0 s that runs to 6.0 s. Completion at 6.0 s moves to the left-screen step
	/// whatever text was shown. Append returns the sequence, so SetEase applies to the whole
	/// sequence.
	/// </summary>
	void SetTextAndShow(string _str,float _time)
	{
		textMessage.text = _str;

		Sequence seq = DOTween.Sequence();

		seq.PrependInterval(1.5f);
		seq.Append(textMessage.DOFade(1,_time)).SetEase(Ease.OutSine);
		seq.Insert(5.0f,textMessage.DOFade(0,_time)).SetEase(Ease.OutSine);
		seq.OnComplete(()=>
			{
				bScreen1 = false;
				bScreen2 = true;
				ShowLeftScreen();
			});
	}

	void ShowLeftScreen()
	{
		leftScreenRef.SetActive(true);
		messageBox.SetActive(true);
		messageInBox.text = "Touch the Left Side of the\nScreen to move the Avatar";
        touchControllerRef.GetStick(GameConstants.STICK_WALK).Enable();
	}

	void ShowRightScreen()
	{
		rightScreenRef.SetActive(true);
		messageBox.SetActive(true);
		messageInBox.text = "Touch the Right Side of the Screen\nto Aim and Rotate the Avatar";
        touchControllerRef.GetZone(GameConstants.ZONE_AIM).Enable();
	}

	void ShowFireStick()
	{
		messageBox.SetActive(true);
		messageInBox.text = "Press the FireStick To Shoot";
        touchControllerRef.GetZone(GameConstants.ZONE_FIRE).Enable();
        touchControllerRef.GetZone(GameConstants.ZONE_FIRE).EnableGUI();
	}

	void SpawnEnemy()
	{
		//Spawn here
		messageBox.SetActive(true);
		messageInBox.text = "Press Fire and Kill the Enemy";

		// The integer overload of Random.Range excludes the upper bound, so three spawn points
		// give an index of 0, 1 or 2.
		int _spawnpoint = Random.Range(0,enemySpawnPoint.Length);
		GameObject _gm = Instantiate(enemyPrefab,enemySpawnPoint[_spawnpoint].transform.position,Quaternion.identity) as GameObject;
        // Turns the new enemy toward where the player stands at spawn time.
        _gm.transform.LookAt(playerRef.transform.position);
	}

	public void TutorialSuccess()
	{
        // Adds 100 to the stored gold total, so each call adds another 100.
        int _gold = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_GOLDCOIN.ToString());
        PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_TOTAL_GOLDCOIN.ToString(), _gold + 100);


		bScreen6 = true;
		textMessage.text = "Tutorial Completed Successfully";
		textMessage.DOFade(1,1);

		messageBox.SetActive(true);
		messageInBox.text = "Tap To Continue";
	
	}

	public void TutorialFailed()
	{
		// Clearing steps 5 and 6 lets Update's else-if chain reach the step 7 branch.
		bScreen5 = false;
		bScreen6 = false;
		bScreen7 = true;
		textMessage.text = "Tutorial Failed";
		textMessage.DOFade(1,1);

		messageBox.SetActive(true);
		messageInBox.text = "Tap To Continue";
	}

    public void SkipClicked()
    {
		Fader.Instance.FadeAndLoad((int)EScenes.SCENE_MAINMENU,false);            
    }

	// Update is called once per frame
	void Update () 
	{
		// The skip check runs every frame before any step logic, so skipping works during every
		// step.
		if(touchControllerRef.GetZone(GameConstants.ZONE_SKIP).JustUniPressed(true, false))
		{

            SkipClicked();
		}


		if(bScreen2)
		{
			// Steps 2 and 3 need a mouse-button-down event and the control's press in the same
			// frame.
			if(Input.GetMouseButtonDown(0))
			{

				if(leftScreenRef.activeSelf && touchControllerRef.GetStick(GameConstants.STICK_WALK).JustPressed())
				{
					leftScreenRef.SetActive(false);
					messageBox.SetActive(false);

					bScreen2 = false;
					bScreen3 = true;

					// Invoke looks the method up by its name string, so this string must match the
					// method's name.
					Invoke("ShowRightScreen",4.0f);
				}
			}
		}
		else if(bScreen3)
		{
			if(Input.GetMouseButtonDown(0))
			{
				if(rightScreenRef.activeSelf && touchControllerRef.GetZone(GameConstants.ZONE_AIM).JustUniPressed())
				{
					rightScreenRef.SetActive(false);
					messageBox.SetActive(false);

					bScreen3 = false;
					bScreen4 = true;

					Invoke("ShowFireStick",4.0f);
				}
			}
		}
		else if(bScreen4)
		{
			if(messageBox.activeSelf && touchControllerRef.GetZone(GameConstants.ZONE_FIRE).JustUniPressed())
			{
				messageBox.SetActive(false);

				bScreen4 = false;
				bScreen5 = true;

				// The fire press here only dismisses the prompt; the enemy appears four seconds
				// later.
				Invoke("SpawnEnemy",4.0f);
			}
		}
		else if(bScreen5)
		{
			if(messageBox.activeSelf && touchControllerRef.GetZone(GameConstants.ZONE_FIRE).JustUniPressed())
			{
				messageBox.SetActive(false);
				bScreen5 = false;
			}
        }
        else if (bScreen6)
        {
            // A press on any of the three controls leaves the success screen for the main menu.
            if (touchControllerRef.GetStick(GameConstants.STICK_WALK).JustPressed() || touchControllerRef.GetZone(GameConstants.ZONE_AIM).JustUniPressed() || touchControllerRef.GetZone(GameConstants.ZONE_FIRE).JustUniPressed())
            {
                bScreen6 = false;

                Fader.Instance.FadeAndLoad((int)EScenes.SCENE_MAINMENU, false);            }
        }
        else if (bScreen7)
        {
            if (touchControllerRef.GetStick(GameConstants.STICK_WALK).JustPressed() || touchControllerRef.GetZone(GameConstants.ZONE_AIM).JustUniPressed() || touchControllerRef.GetZone(GameConstants.ZONE_FIRE).JustUniPressed())
            {
                bScreen7 = false;
                // On failure this reloads the tutorial scene itself rather than the main menu.
                Fader.Instance.FadeAndLoad((int)EScenes.SCENE_TUTORIAL, true);
            }
        }

	}

    void BeginLeftScreenStep()
	{
		bScreen1 = false;
		bScreen2 = true;
		ShowLeftScreen();
	}

}
