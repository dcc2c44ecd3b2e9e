using System;
using UnityEngine;

/// <summary>
/// Loading scene that loops an animation until the target level finishes streaming.
/// </summary>
[Serializable]
public class Preloader : MonoBehaviour
{
	/// <summary>
	/// Scene index of this loader scene; SPlashScreen loads it after setting level_int.
	/// </summary>
	[NonSerialized]
    public static int perloader_int = 23;
	public GUITexture loading_gui_texture;
    public Texture[] texture;
    public float process_count;
	[NonSerialized]
    public static int level_int;
    public float percentageLoaded;
    public float playRate;
    public float framePointer;
    public float timer;

	public virtual void Start()
	{
		process_count = 0;
	}

	public virtual void Update()
	{
		TextureAnimation();
	}

	public virtual void TextureAnimation()
	{
		// Counts frames, not seconds, so playRate is the number of frames between animation steps.
		timer += 1;
		if (timer >= playRate && framePointer < texture.Length)
		{
			loading_gui_texture.texture = texture[(int)framePointer];
			framePointer += 1;
			// A loop wraps one frame before the end, so the last texture is never shown. From the
			// third wrap on, every wrap checks progress until the level has streamed.
			if (framePointer == texture.Length - 1)
			{
				process_count += 1;
				if (process_count >= 3)
				{
					if (Application.GetStreamProgressForLevel(level_int) == 1)
					{
						Debug.Log("progress : " + Application.GetStreamProgressForLevel(level_int));
						Application.LoadLevel(level_int);
					}
					else
					{
						percentageLoaded = Application.GetStreamProgressForLevel(level_int) * 100;
						Debug.Log("progress : " + Application.GetStreamProgressForLevel(level_int));
					}
				}
				framePointer = 0;
			}
			timer = 0;
		}
	}
}
