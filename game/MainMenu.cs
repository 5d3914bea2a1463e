/*
 * Draws the main menu with immediate-mode GUI, and keeps the music and sound settings in
 * PlayerPrefs as the strings "True" and "False". Each OnGUI call picks one screen from the
 * issetting, quit and help flags: the settings dialog, the main buttons with an optional help
 * overlay, or the quit confirmation. Escape closes the settings dialog or, from the main screen,
 * opens the quit dialog. The Play button shows the Android activity indicator and loads the next
 * scene by build index.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

public AudioClip buttonclick;
public Texture sound;
public Texture TextureButton,TextureButton1,PlayButtonTexture;
public GUISkin guiSkin;
public GUIStyle play;

public bool issetting;
	
public Texture soundDialogue;
public Texture BG;
public Texture texQuit,texNo, texYes;
public Texture helpimage;
public bool help;

public GameObject menu;
public static bool isQuit=false;
int counter;

public Texture BackgroundAlt;

void Start ()
    {
        if (GoogleAnalyticsV3.instance != null)
                GoogleAnalyticsV3.instance.LogScreen("MainMenu");
        black=false;
        counter=0;
		counter1=0;
	    quit=false;
      issetting=false;
       
		// Both keys start as "True" on the first run; a stored "False" is kept.
		if (!PlayerPrefs.HasKey("MusicOn")) PlayerPrefs.SetString("MusicOn", "True");
        if (!PlayerPrefs.HasKey("SoundOn")) PlayerPrefs.SetString("SoundOn", "True");
        counter=0;

       // Any stored value other than "False" is rewritten as "True"; a stored "false" in lower
       // case, for example, ends up as "True".
       if(PlayerPrefs.GetString("MusicOn")=="False")
        { PlayerPrefs.SetString("MusicOn", "False"); 
            PlayerPrefs.Save();
    }
        else
        { PlayerPrefs.SetString("MusicOn", "True"); 
			PlayerPrefs.Save();
		}

        if(PlayerPrefs.GetString("SoundOn")=="False")
        { PlayerPrefs.SetString("SoundOn", "False"); 
			PlayerPrefs.Save();
        }
        else
        { PlayerPrefs.SetString("SoundOn", "True"); 
			PlayerPrefs.Save();
        }

       

    }
    void Update()
    {
		// Invoke is queued once per frame, and each queued call to Wireless sets oneTime back to
		// true twenty seconds later.
		if(oneTime )
		{oneTime=false;}
	   Invoke("Wireless",20);
       counter++;
		
       
	}

	void Wireless()
	{
		oneTime=true;
	}

    void OnGUI()
    {
	
		// The background fills the whole screen. Other positions and sizes are fractions of
		// Screen.width and Screen.height, so the layout scales with the resolution.
		GUI.DrawTexture(new Rect(Screen.width*0,Screen.height*0,Screen.width,Screen.height),BG);
		
        // name here is the Texture field declared below, not the object's name, and the logo is
        // drawn only when one is assigned.
        if(name!=null)
		{GUI.DrawTexture(new Rect(Screen.width*0.5f, Screen.height*0.45f, Screen.width*0.43f, Screen.height*0.25f), name);}

        GUI.skin = guiSkin;
	
		
           
            // While settings are open, this branch draws the dialog and returns early, so the main
            // buttons and the quit dialog are not drawn in the same call.
            if (quit == false && issetting==true)
            {
				    // Escape closes the settings dialog here; the later Escape check is not
				    // reached in this call because this branch returns.
				    if (Input.GetKeyDown(KeyCode.Escape))
					if(issetting==true)
			        {issetting=false;
					
					}
                GUI.DrawTexture(new Rect(Screen.width*0.15f, Screen.height*0.15f, Screen.width*0.7f, Screen.height*0.7f), soundDialogue);

                // Music and sound toggles both drive the global AudioListener.volume, so turning
                // either one off mutes everything, and it is full again only when both are on.
                if (PlayerPrefs.GetString("MusicOn") == "True")
                { if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.38f,Screen.width * 0.1745f,Screen.height * 0.28f), "", guiSkin.customStyles[9]))
                    { PlayerPrefs.SetString("MusicOn", "False");
					
						AudioListener.volume = 0;
						PlayerPrefs.Save();
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.38f, Screen.width * 0.1745f, Screen.height * 0.28f), "", guiSkin.customStyles[10]))
                    {
                        PlayerPrefs.SetString("MusicOn", "True");
						AudioListener.volume = PlayerPrefs.GetString("SoundOn") == "True" ? 1 : 0;
                        
						PlayerPrefs.Save();
                    }
                }

                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.38f, Screen.width * 0.1745f, Screen.height * 0.28f), "", guiSkin.customStyles[11]))
                        {
                        PlayerPrefs.SetString("SoundOn", "False");
						AudioListener.volume=0;
                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.38f, Screen.width * 0.1745f, Screen.height * 0.28f), "", guiSkin.customStyles[12]))
                    {
                        PlayerPrefs.SetString("SoundOn", "True");
						AudioListener.volume = PlayerPrefs.GetString("MusicOn") == "True" ? 1 : 0;
                        PlayerPrefs.Save();
                    }
                }

				
		GUI.skin.button=play;GUILayout.Button(PlayButtonTexture);
		return;

                }
				// black, which only TV sets to true, hides the settings button, the main buttons
				// and the quit dialog.
				if(!black)
				{
				if(quit!=true)
				{
            // The click sound plays only when MusicOn is "True", whatever SoundOn holds.
            if (GUI.Button(new Rect(Screen.width * 0.3185f, Screen.height * 0.45f, Screen.width * 0.1745f, Screen.height * 0.28f), "", guiSkin.customStyles[8]))
                { if(PlayerPrefs.GetString("MusicOn")=="True")
                    audio.PlayOneShot(buttonclick,2);
                
                issetting = true;
					
				}
				
				}
				}
				
		GUI.skin.button=play;GUILayout.Button(PlayButtonTexture);
				
				
				
				if (issetting == false && quit!=true && black!=true)
                {
					 if (GUI.Button(new Rect(Screen.width * 0.133f, Screen.height * 0.45f, Screen.width * 0.1745f, Screen.height * 0.28f), "", guiSkin.customStyles[1]))
                    {
						
                        
						if(PlayerPrefs.GetString("MusicOn")=="True")
                    audio.PlayOneShot(buttonclick,2);
                    // The activity indicator starts before LoadLevel. The scene loaded is the next
                    // one in build order, so the menu must sit just before the first level.
                    Load();
                   LevelLoading=true;  
                    Application.LoadLevel(Application.loadedLevel+1);
                   
                }

                    if (GUI.Button(new Rect(Screen.width * 0.504f, Screen.height * 0.45f, Screen.width * 0.1745f, Screen.height * 0.28f), "", guiSkin.customStyles[4]))
                    {
                        
						if(PlayerPrefs.GetString("MusicOn")=="True")
                    audio.PlayOneShot(buttonclick,2);
                    
                    // Outside the Windows editor, this button opens the store search page in the
                    // browser.
                    if (Application.platform != RuntimePlatform.WindowsEditor)
                       
                        Application.OpenURL("https://play.google.com/store/search?q=examplestudio&hl=en");
                        
                    }

                    if (GUI.Button(new Rect(Screen.width * 0.69f, Screen.height * 0.45f, Screen.width * 0.1745f, Screen.height * 0.28f), "", guiSkin.customStyles[7]))
                    {
						if(PlayerPrefs.GetString("MusicOn")=="True")
                    audio.PlayOneShot(buttonclick,2);
                   
                    help = true;
                }

                    // help Menu


                    if (help == true)
                    {

						GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), helpimage);
                      
                          // Any held key or mouse button closes the help overlay.
                          if(Input.anyKey == true)
                              {
							  help = false;
						  }
                    }
				}
				
		
				// Escape sets quit, which hides the main buttons on the next GUI call and shows
				// the confirmation instead.
				if(Input.GetKeyDown(KeyCode.Escape))
				if(issetting==false)
				{
				quit=true;}
				
				
				
				
				if(quit==true && issetting!=true && black!=true)
				{GUI.DrawTexture(new Rect(Screen.width*0.18f, Screen.height*0.15f, Screen.width*0.7f, Screen.height*0.7f), texQuit);
				
				print("Quitting");
				
				
				
				
				if (GUI.Button(new Rect(Screen.width *0.25f, Screen.height * 0.38f, Screen.width * 0.1745f,Screen.height * 0.28f), "", guiSkin.customStyles[13]))
                    {
					if(PlayerPrefs.GetString("MusicOn")=="True")
                    audio.PlayOneShot(buttonclick,2);
					  Debug.Log("Yes");
					 // Application.Quit has no effect in the editor, so only the log line shows
					 // there.
					 Application.Quit();
				}
				
				if (GUI.Button(new Rect(Screen.width *0.6f, Screen.height * 0.38f, Screen.width * 0.1745f, Screen.height * 0.28f), "", guiSkin.customStyles[14]))
                    {
					if(PlayerPrefs.GetString("MusicOn")=="True")
                    audio.PlayOneShot(buttonclick,2);
					// Clearing quit brings back the main buttons on the next GUI call.
					quit=false;
					  Debug.Log("No");
					print ("Yes button clicked");
						
				}
				
				GUI.skin.button=play;GUILayout.Button(PlayButtonTexture);
				
				}
        
    }
void Counter()
{
counter1++;
}
void Level()
{}
/// <summary>
/// Sets black, which stays true until Start runs again, so the menu buttons stay hidden.
/// </summary>
void TV()
{print("Play");
black=true;
}

	
	public AudioClip Error,wireless_Talk,tvOff;

	bool onOff=true,OnOff=true, oneTime=true;
	public int counter1;
	int stringCounter;
	public GUISkin MenuSkin;
	public bool LevelLoading;
	 bool quit;
	public Texture blackScreen;
	public Texture flare;
	 bool black;
	int startFrameCount;
	bool allowedString=true;
	float num=0.1f;
	
	
	public Texture name;

	
	
/// <summary>
/// Sets the large inverted Android spinner style, then starts the handheld activity indicator.
/// </summary>
void Load()
{ Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
  Handheld.StartActivityIndicator();
}

	
	
	}
