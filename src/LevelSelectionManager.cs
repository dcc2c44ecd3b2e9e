/*
 * Drives a level-select screen of twenty level buttons plus Next and Menu buttons. Start reads
 * saved progress from PlayerData and gives each unlocked button its plain texture. In Update, a
 * raycast finds clicked buttons. A click on an unlocked one plays the click sound, resets all
 * unlocked buttons through UpdateLevelTexture and makes the chosen one glow. After half a second
 * its inspector number is written into Preloader.level_int. Nothing loads until Next starts
 * NextLevelLoad, which additively loads the Preloader.perloader_int scene; Menu does the same
 * after setting level_int to 1.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class LevelSelectionManager : MonoBehaviour {
	/// <summary>
	/// Level1 to Level20 are the button objects whose material texture shows each button's state;
	/// Update matches clicks by the object names Level1Button to Level20Button, not by these
	/// references.
	/// </summary>
	public GameObject Level1;
	public GameObject Level2;
	public GameObject Level3;
	public GameObject Level4;
	public GameObject Level5;
	public GameObject Level6;
	public GameObject Level7;
	public GameObject Level8;
	public GameObject Level9;
	public GameObject Level10;
	public GameObject Level11;
	public GameObject Level12;
	public GameObject Level13;
	public GameObject Level14;
	public GameObject Level15;
	public GameObject Level16;
	public GameObject Level17;
	public GameObject Level18;
	public GameObject Level19;
	public GameObject Level20;
	/// <summary>
	/// _levelN is the plain texture of an unlocked button; the click check in Update compares the
	/// material's texture against it by reference, so a button showing any other texture ignores
	/// clicks.
	/// </summary>
	public Texture _level1;
	public Texture _level2;
	public Texture _level3;
	public Texture _level4;
	public Texture _level5;
	public Texture _level6;
	public Texture _level7;
	public Texture _level8;
	public Texture _level9;
	public Texture _level10;
	public Texture _level11;
	public Texture _level12;
	public Texture _level13;
	public Texture _level14;
	public Texture _level15;
	public Texture _level16;
	public Texture _level17;
	public Texture _level18;
	public Texture _level19;
	public Texture _level20;
	/// <summary>
	/// _levelN_glow marks the chosen button; since it differs from _levelN, a glowing button fails
	/// the click check until UpdateLevelTexture restores its plain texture.
	/// </summary>
	public Texture _level1_glow;
	public Texture _level2_glow;
	public Texture _level3_glow;
	public Texture _level4_glow;
	public Texture _level5_glow;
	public Texture _level6_glow;
	public Texture _level7_glow;
	public Texture _level8_glow;
	public Texture _level9_glow;
	public Texture _level10_glow;
	public Texture _level11_glow;
	public Texture _level12_glow;
	public Texture _level13_glow;
	public Texture _level14_glow;
	public Texture _level15_glow;
	public Texture _level16_glow;
	public Texture _level17_glow;
	public Texture _level18_glow;
	public Texture _level19_glow;
	public Texture _level20_glow;
	/// <summary>
	/// Shared sound switch, also read by LevelSlider and TimeUpScreen; being static and
	/// NonSerialized it is not stored with the scene, and Awake sets it back to true whenever this
	/// component wakes.
	/// </summary>
	[NonSerialized]
	static public bool sound;
	/// <summary>
	/// Written into Preloader.level_int by BackLevel.
	/// </summary>
	public int Back_Screen;
	/// <summary>
	/// Level_1 to Level_20 are the values the matching coroutine writes into Preloader.level_int
	/// when that button is picked.
	/// </summary>
	public int Level_1;
	public int Level_2;
	public int Level_3;
	public int Level_4;
	public int Level_5;
	public int Level_6;
	public int Level_7;
	public int Level_8;
	public int Level_9;
	public int Level_10;
	public int Level_11;
	public int Level_12;
	public int Level_13;
	public int Level_14;
	public int Level_15;
	public int Level_16;
	public int Level_17;
	public int Level_18;
	public int Level_19;
	public int Level_20;
	public AudioClip audio_clip;
	public GUITexture nextButton;
	public GUITexture menuButton;
	/// <summary>
	/// While true, Update pulses the Next button's green channel between 0.3 and 0.5;
	/// UpdateLevelTexture turns it on and the Next and Menu clicks turn it off.
	/// </summary>
	public bool isNextBlink;

	/// <summary>
	/// Turns sound on each time this component wakes, before its Start runs.
	/// </summary>
	public virtual void Awake () {
		sound = true;
	}

	// Use this for initialization
	public virtual void Start () {

		// A saved value of 0 means no progress: the first level becomes current and the saved
		// value becomes 3, which in UpdateLevelTexture unlocks only Level1.
		if (PlayerData.getLevel () == 0) {
			LevelManager.current_level = LEVEL.ONE;
			PlayerData.SetLevel (3);
		} else {
			// Saved values run two ahead of button numbers: each i from 4 up to the saved value
			// unlocks Level(i-2). For example a saved 6 gives i = 4, 5, 6 and unlocks Level2,
			// Level3 and Level4; Level1 keeps the texture the scene gives it, and values above 22
			// unlock nothing more.
			var level_number = PlayerData.getLevel ();
			for (var i = 4; i <= level_number; i++) {
				if (i == 4)
					Level2.renderer.material.mainTexture = _level2;
				if (i == 5)
					Level3.renderer.material.mainTexture = _level3;
				if (i == 6)
					Level4.renderer.material.mainTexture = _level4;
				if (i == 7)
					Level5.renderer.material.mainTexture = _level5;
				if (i == 8)
					Level6.renderer.material.mainTexture = _level6;
				if (i == 9)
					Level7.renderer.material.mainTexture = _level7;
				if (i == 10)
					Level8.renderer.material.mainTexture = _level8;
				if (i == 11)
					Level9.renderer.material.mainTexture = _level9;
				if (i == 12)
					Level10.renderer.material.mainTexture = _level10;
				if (i == 13)
					Level11.renderer.material.mainTexture = _level11;
				if (i == 14)
					Level12.renderer.material.mainTexture = _level12;
				if (i == 15)
					Level13.renderer.material.mainTexture = _level13;
				if (i == 16)
					Level14.renderer.material.mainTexture = _level14;
				if (i == 17)
					Level15.renderer.material.mainTexture = _level15;
				if (i == 18)
					Level16.renderer.material.mainTexture = _level16;
				if (i == 19)
					Level17.renderer.material.mainTexture = _level17;
				if (i == 20)
					Level18.renderer.material.mainTexture = _level18;
				if (i == 21)
					Level19.renderer.material.mainTexture = _level19;
				if (i == 22)
					Level20.renderer.material.mainTexture = _level20;
			}
		}
	}

	// Update is called once per frame
	public virtual void Update () {

		// Level buttons are found with a physics raycast from the main camera, so each needs a
		// collider; Next and Menu below use GUITexture.HitTest instead.
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.mainCamera.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit = new RaycastHit ();
			if (Physics.Raycast (ray, out hit)) {
				// Each block acts only if the hit object's name matches and the button shows its
				// plain texture, so locked buttons and the one already glowing are skipped.
				// UpdateLevelTexture must run before the glow is set, because it resets every
				// unlocked button to plain and would otherwise overwrite the glow.
				if (hit.transform.gameObject.name == "Level1Button" && Level1.renderer.material.mainTexture == _level1) {
					if (sound == true)
						audio.PlayOneShot (audio_clip);
					
					UpdateLevelTexture ();
					Level1.renderer.material.mainTexture = _level1_glow;
					Debug.Log ("----- Level 1 ---- ");
					// The choice reaches Preloader.level_int only after the 0.5 second wait; until
					// then level_int still holds its earlier value.
					StartCoroutine (LoadGamePlay (0.5f));
				}
				if (hit.transform.gameObject.name == "Level2Button" && Level2.renderer.material.mainTexture == _level2) {
					if (sound == true)
						audio.PlayOneShot (audio_clip);
					Debug.Log ("----- Level 2 ---- ");
					UpdateLevelTexture ();
					Level2.renderer.material.mainTexture = _level2_glow;
					StartCoroutine (LoadLevel2 (0.5f));
				}
				if (hit.transform.gameObject.name == "Level3Button" && Level3.renderer.material.mainTexture == _level3) {
					if (sound == true)
						audio.PlayOneShot (audio_clip);
					UpdateLevelTexture ();
					Level3.renderer.material.mainTexture = _level3_glow;
					StartCoroutine (LoadLevel3 (0.5f));
				}
				if (hit.transform.gameObject.name == "Level4Button" && Level4.renderer.material.mainTexture == _level4) {
					if (sound == true)
						audio.PlayOneShot (audio_clip);
					UpdateLevelTexture ();
					Level4.renderer.material.mainTexture = _level4_glow;
					StartCoroutine (LoadLevel4 (0.5f));
				}
				if (hit.transform.gameObject.name == "Level5Button" && Level5.renderer.material.mainTexture == _level5) {
					if (sound == true)
						audio.PlayOneShot (audio_clip);
					UpdateLevelTexture ();
					Level5.renderer.material.mainTexture = _level5_glow;
					StartCoroutine (LoadLevel5 (0.5f));
				}
				if (hit.transform.gameObject.name == "Level6Button" && Level6.renderer.material.mainTexture == _level6) {
					if (sound == true)
						audio.PlayOneShot (audio_clip);
					UpdateLevelTexture ();
					Level6.renderer.material.mainTexture = _level6_glow;
					StartCoroutine (LoadLevel6 (0.5f));
				}
				if (hit.transform.gameObject.name == "Level7Button" && Level7.renderer.material.mainTexture == _level7) {
					if (sound == true)
						audio.PlayOneShot (audio_clip);
					UpdateLevelTexture ();
					Level7.renderer.material.mainTexture = _level7_glow;
					StartCoroutine (LoadLevel7 (0.5f));
				}
				if (hit.transform.gameObject.name == "Level8Button" && Level8.renderer.material.mainTexture == _level8) {
					if (sound == true)
						audio.PlayOneShot (audio_clip);
					UpdateLevelTexture ();
					Level8.renderer.material.mainTexture = _level8_glow;
					StartCoroutine (LoadLevel8 (0.5f));
				}
				if (hit.transform.gameObject.name == "Level9Button" && Level9.renderer.material.mainTexture == _level9) {
					if (sound == true)
						audio.PlayOneShot (audio_clip);
					UpdateLevelTexture ();
					Level9.renderer.material.mainTexture = _level9_glow;
					StartCoroutine (LoadLevel9 (0.5f));
				}
				if (hit.transform.gameObject.name == "Level10Button" && Level10.renderer.material.mainTexture == _level10) {
					if (sound == true)
						audio.PlayOneShot (audio_clip);
					UpdateLevelTexture ();
					Level10.renderer.material.mainTexture = _level10_glow;
					StartCoroutine (LoadLevel10 (0.5f));
				}
				if (hit.transform.gameObject.name == "Level11Button" && Level11.renderer.material.mainTexture == _level11) {
					if (sound == true)
						audio.PlayOneShot (audio_clip);
					UpdateLevelTexture ();
					Level11.renderer.material.mainTexture = _level11_glow;
					StartCoroutine (LoadLevel11 (0.5f));
				}
				if (hit.transform.gameObject.name == "Level12Button" && Level12.renderer.material.mainTexture == _level12) {
					if (sound == true)
						audio.PlayOneShot (audio_clip);
					UpdateLevelTexture ();
					Level12.renderer.material.mainTexture = _level12_glow;
					StartCoroutine (LoadLevel12 (0.5f));
				}
				if (hit.transform.gameObject.name == "Level13Button" && Level13.renderer.material.mainTexture == _level13) {
					if (sound == true)
						audio.PlayOneShot (audio_clip);
					UpdateLevelTexture ();
					Level13.renderer.material.mainTexture = _level13_glow;
					StartCoroutine (LoadLevel13 (0.5f));
				}
				if (hit.transform.gameObject.name == "Level14Button" && Level14.renderer.material.mainTexture == _level14) {
					if (sound == true)
						audio.PlayOneShot (audio_clip);
					UpdateLevelTexture ();
					Level14.renderer.material.mainTexture = _level14_glow;
					StartCoroutine (LoadLevel14 (0.5f));
				}
				if (hit.transform.gameObject.name == "Level15Button" && Level15.renderer.material.mainTexture == _level15) {
					if (sound == true)
						audio.PlayOneShot (audio_clip);
					UpdateLevelTexture ();
					Level15.renderer.material.mainTexture = _level15_glow;
					StartCoroutine (LoadLevel15 (0.5f));
				}
				if (hit.transform.gameObject.name == "Level16Button" && Level16.renderer.material.mainTexture == _level16) {
					if (sound == true)
						audio.PlayOneShot (audio_clip);
					UpdateLevelTexture ();
					Level16.renderer.material.mainTexture = _level16_glow;
					StartCoroutine (LoadLevel16 (0.5f));
				}
				if (hit.transform.gameObject.name == "Level17Button" && Level17.renderer.material.mainTexture == _level17) {
					if (sound == true)
						audio.PlayOneShot (audio_clip);
					UpdateLevelTexture ();
					Level17.renderer.material.mainTexture = _level17_glow;
					StartCoroutine (LoadLevel17 (0.5f));
				}
				if (hit.transform.gameObject.name == "Level18Button" && Level18.renderer.material.mainTexture == _level18) {
					if (sound == true)
						audio.PlayOneShot (audio_clip);
					UpdateLevelTexture ();
					Level18.renderer.material.mainTexture = _level18_glow;
					StartCoroutine (LoadLevel18 (0.5f));
				}
				if (hit.transform.gameObject.name == "Level19Button" && Level19.renderer.material.mainTexture == _level19) {
					if (sound == true)
						audio.PlayOneShot (audio_clip);
					UpdateLevelTexture ();
					Level19.renderer.material.mainTexture = _level19_glow;
					StartCoroutine (LoadLevel19 (0.5f));
				}
				if (hit.transform.gameObject.name == "Level20Button" && Level20.renderer.material.mainTexture == _level20) {
					if (sound == true)
						audio.PlayOneShot (audio_clip);
					UpdateLevelTexture ();
					Level20.renderer.material.mainTexture = _level20_glow;
					StartCoroutine (LoadLevel20 (0.5f));
				}
			}
		}

		// Next and Menu are GUITextures tested against the mouse position in screen pixels.
		if (Input.GetMouseButtonDown (0)) {
			if (nextButton.HitTest (Input.mousePosition)) {
				// Stops the blink and fixes the green channel at 0.5.
				isNextBlink = false;
				Color color = nextButton.color;
				color.g = 0.5f;
				nextButton.color = color;

				if (sound == true)
					audio.PlayOneShot (audio_clip);
				// A level_int below 3 falls back to 3 before loading; for example a 1 left by
				// PreviousScene becomes 3, while a chosen level's value of 3 or more is kept.
				if (Preloader.level_int >= 3)
					StartCoroutine (NextLevelLoad (0.5f));
				else {
					Preloader.level_int = 3;
					StartCoroutine (NextLevelLoad (0.5f));
				}
				
				Debug.Log ("--- : " + Preloader.level_int);
				// Asks the object named LoadingScreen to run ShowLoadingScreen; GameObject.Find
				// returns null when no such active object exists, and the call then throws.
				GameObject.Find ("LoadingScreen").gameObject.SendMessage ("ShowLoadingScreen");
				// One choice a visit: the coroutine runs on, and later clicks are ignored.
				enabled = false;
			}

			// Menu starts PreviousScene and disables this component at once, so no further clicks
			// are read; the Next blink is stopped and its green set back to 0.5.
			if (menuButton.HitTest (Input.mousePosition)) {
				if (sound == true)
					audio.PlayOneShot (audio_clip);
				StartCoroutine (PreviousScene (0.5f));
				enabled = false;
				isNextBlink = false;
				Color color = nextButton.color;
				color.g = 0.5f;
				nextButton.color = color;
			}
		}

		// Runs every frame while enabled; PingPong gives the range and timing.
		if (isNextBlink) {
			var g = PingPong (Time.time / 2, 0.3f, 0.5f);
			Color color = nextButton.color;
			color.g = g;
			nextButton.color = color;
		}
	}

	/// <summary>
	/// Maps a rising time value to a wave between min and max, since Mathf.PingPong bounces between
	/// 0 and max - min. With Update's 0.3 and 0.5, a Time.time of 0.2 gives 0.1 + 0.3 = 0.4, 0.4
	/// gives 0.5 and 0.8 gives 0.3, so one full cycle takes 0.8 seconds.
	/// </summary>
	virtual public float PingPong (float timeValue, float min, float max) {
		return Mathf.PingPong (timeValue, (max - min)) + min;
	}
	
	/// <summary>
	/// Puts every unlocked button back to its plain texture, clearing any glow, then starts the
	/// Next blink. With a saved level of 5, i = 3, 4, 5 restore Level1, Level2 and Level3; a saved
	/// value below 3 restores none but still starts the blink.
	/// </summary>
	virtual public void UpdateLevelTexture () {
		if (PlayerData.getLevel () >= 3) {
			var level_number = PlayerData.getLevel ();
			for (var i = 3; i <= level_number; i++) {
				if (i == 3)
					Level1.renderer.material.mainTexture = _level1;
				if (i == 4)
					Level2.renderer.material.mainTexture = _level2;
				if (i == 5)
					Level3.renderer.material.mainTexture = _level3;
				if (i == 6)
					Level4.renderer.material.mainTexture = _level4;
				if (i == 7)
					Level5.renderer.material.mainTexture = _level5;
				if (i == 8)
					Level6.renderer.material.mainTexture = _level6;
				if (i == 9)
					Level7.renderer.material.mainTexture = _level7;
				if (i == 10)
					Level8.renderer.material.mainTexture = _level8;
				if (i == 11)
					Level9.renderer.material.mainTexture = _level9;
				if (i == 12)
					Level10.renderer.material.mainTexture = _level10;
				if (i == 13)
					Level11.renderer.material.mainTexture = _level11;
				if (i == 14)
					Level12.renderer.material.mainTexture = _level12;
				if (i == 15)
					Level13.renderer.material.mainTexture = _level13;
				if (i == 16)
					Level14.renderer.material.mainTexture = _level14;
				if (i == 17)
					Level15.renderer.material.mainTexture = _level15;
				if (i == 18)
					Level16.renderer.material.mainTexture = _level16;
				if (i == 19)
					Level17.renderer.material.mainTexture = _level17;
				if (i == 20)
					Level18.renderer.material.mainTexture = _level18;
				if (i == 21)
					Level19.renderer.material.mainTexture = _level19;
				if (i == 22)
					Level20.renderer.material.mainTexture = _level20;
			}
		}
		// The blink starts from green 0.5, the top of its range.
		isNextBlink = true;
		var color = nextButton.color;
		color.g = 0.5f;
		nextButton.color = color;
	}

	/// <summary>
	/// Level 1's coroutine; like the LoadLevelN ones it only records the choice after the wait and
	/// loads no scene itself.
	/// </summary>
	virtual public System.Collections.IEnumerator LoadGamePlay (float time) {
		yield return new WaitForSeconds (time);
		Preloader.level_int = Level_1;
	}

	/// <summary>
	/// Writes Back_Screen into Preloader.level_int after the wait, loading nothing.
	/// </summary>
	virtual public System.Collections.IEnumerator BackLevel (float time) {
		yield return new WaitForSeconds (time);
		Preloader.level_int = Back_Screen;
	}
	
	/// <summary>
	/// Same pattern for buttons 2 to 20: wait, then write the matching Level_N into
	/// Preloader.level_int.
	/// </summary>
	virtual public System.Collections.IEnumerator LoadLevel2 (float time) {
		yield return new WaitForSeconds (time);
		Preloader.level_int = Level_2;
	}

	virtual public System.Collections.IEnumerator LoadLevel3 (float time) {
		yield return new WaitForSeconds (time);
		Preloader.level_int = Level_3;
	}

	virtual public System.Collections.IEnumerator LoadLevel4 (float time) {
		yield return new WaitForSeconds (time);
		Preloader.level_int = Level_4;
	}
	
	virtual public System.Collections.IEnumerator LoadLevel5 (float time) {
		yield return new WaitForSeconds (time);
		Preloader.level_int = Level_5;
	}

	virtual public System.Collections.IEnumerator LoadLevel6 (float time) {
		yield return new WaitForSeconds (time);
		Preloader.level_int = Level_6;
	}
	
	virtual public System.Collections.IEnumerator LoadLevel7 (float time) {
		yield return new WaitForSeconds (time);
		Preloader.level_int = Level_7;
	}

	virtual public System.Collections.IEnumerator LoadLevel8 (float time) {
		yield return new WaitForSeconds (time);
		Preloader.level_int = Level_8;
	}

	virtual public System.Collections.IEnumerator LoadLevel9 (float time) {
		yield return new WaitForSeconds (time);
		Preloader.level_int = Level_9;
	}

	virtual public System.Collections.IEnumerator LoadLevel10 (float time) {
		yield return new WaitForSeconds (time);
		Preloader.level_int = Level_10;
	}
	
	virtual public System.Collections.IEnumerator LoadLevel11 (float time) {
		yield return new WaitForSeconds (time);
		Preloader.level_int = Level_11;
	}

	virtual public System.Collections.IEnumerator LoadLevel12 (float time) {
		yield return new WaitForSeconds (time);
		Preloader.level_int = Level_12;
	}
	
	virtual public System.Collections.IEnumerator LoadLevel13 (float time) {
		yield return new WaitForSeconds (time);
		Preloader.level_int = Level_13;
	}

	virtual public System.Collections.IEnumerator LoadLevel14 (float time) {
		yield return new WaitForSeconds (time);
		Preloader.level_int = Level_14;
	}

	virtual public System.Collections.IEnumerator LoadLevel15 (float time) {
		yield return new WaitForSeconds (time);
		Preloader.level_int = Level_15;
	}

	virtual public System.Collections.IEnumerator LoadLevel16 (float time) {
		yield return new WaitForSeconds (time);
		Preloader.level_int = Level_16;
	}

	virtual public System.Collections.IEnumerator LoadLevel17 (float time) {
		yield return new WaitForSeconds (time);
		Preloader.level_int = Level_17;
	}

	virtual public System.Collections.IEnumerator LoadLevel18 (float time) {
		yield return new WaitForSeconds (time);
		Preloader.level_int = Level_18;
	}

	virtual public System.Collections.IEnumerator LoadLevel19 (float time) {
		yield return new WaitForSeconds (time);
		Preloader.level_int = Level_19;
	}

	virtual public System.Collections.IEnumerator LoadLevel20 (float time) {
		yield return new WaitForSeconds (time);
		Preloader.level_int = Level_20;
	}
	
	/// <summary>
	/// Adds the Preloader.perloader_int scene without unloading the open ones; the chosen level is
	/// not passed here and stays in Preloader.level_int.
	/// </summary>
	virtual public System.Collections.IEnumerator NextLevelLoad (float time) {
		yield return new WaitForSeconds (time);
		Application.LoadLevelAdditive (Preloader.perloader_int);
	}
	
	/// <summary>
	/// Writes 1 into Preloader.level_int before the same additive load Next uses, so that load sees
	/// 1 rather than a level choice.
	/// </summary>
	virtual public System.Collections.IEnumerator PreviousScene (float time) {
		yield return new WaitForSeconds (time);
		Preloader.level_int = 1;
		Application.LoadLevelAdditive (Preloader.perloader_int);
	}
}
