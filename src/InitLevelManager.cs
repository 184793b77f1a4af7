/*
 * Shows a centered splash image over a black full-screen backdrop while the next scene in build
 * order loads. This object survives the scene change, and OnGUI keeps drawing only until
 * OnLevelWasLoaded clears the loading flag.
 */
using UnityEngine;

 


public class InitLevelManager : MonoBehaviour


{


    public Texture2D splash;


    private Texture2D background;


    private bool loading = true;


    void Start()


    {


        // A 2x2 black texture is stretched to fill the screen; Apply uploads the pixels.
        background = new Texture2D(2, 2);


        background.SetPixels(new Color[] {


                                            Color.black,


                                            Color.black,


                                            Color.black,


                                            Color.black });


        background.Apply();

// Keeping this object across the load lets it receive OnLevelWasLoaded.
DontDestroyOnLoad(gameObject);

Application.LoadLevel(Application.loadedLevel+1);

    }


    void OnLevelWasLoaded(int level)


    {    

        loading = false;

    }


    void OnGUI()


    {


        if (!loading)  return;


        


        float width = splash.width;


        float height = splash.height;


        // Only shrinks the splash: 1600x900 on an 800-wide screen becomes 800x450, and a narrower
        // image stays at its own size.
        if (width > Screen.width)


        {


            float ratio = Screen.width / width;


            width = width * ratio;


            height = height * ratio;


        }


        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), background);


        GUI.DrawTexture(new Rect((Screen.width - width) * 0.5f,


                                 (Screen.height - height) * 0.5f,


                                 width,

                                 height), splash);


    }


}
