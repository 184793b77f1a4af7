/*
 * Draws a top-right account panel that shows the Zendevex login state and nickname and, when
 * expanded, offers auto-login, login, register and logout buttons that call the Zendevex.I
 * singleton. Awake keeps a single instance across scene loads, initializes the service and starts
 * an auto-login right away. OnGUI redraws every frame and reads User.LoggedIn() and User.Current
 * fresh each time instead of caching them. The _minimized flag, flipped by the icon button, is the
 * panel's only state between frames; together with the service's own GUI it decides the panel's
 * size. Login results come back through callbacks that only write to the log.
 */
using System;
using Zendevex;
using UnityEngine;

/// <summary>
/// Top-right account panel, kept as one shared instance in zendevexAPI that survives scene loads.
/// </summary>
public class ZendevexAPI : MonoBehaviour
{
    private const int BORDER = 4;
    private const int BORDER_X2 = 8;
    private const int BOX_WIDTH = 160;
    private const int BOX_HEIGHT = 200;
    private const int BOX_HEIGHT_SMALL = 50;
    private const float BUTTON_HEIGHT = 24f;

    /// <summary>
    /// Assigned by the first Awake and compared against by every later one.
    /// </summary>
    public static ZendevexAPI zendevexAPI; // Static singleton instance

    public GUISkin zendevexApiSkin1;
    public GUISkin zendevexApiSkin2;
    public Texture expandTex;
    public Texture contractTex;
    /// <summary>
    /// The panel starts collapsed, so only the status row shows until the icon is clicked.
    /// </summary>
    private bool _minimized = true;

    private void Awake()
    {
        // The first instance becomes the shared one and is kept across scene changes; later copies
        // destroy their game object and go no further.
        if(zendevexAPI == null)
        {
            // Set it to this instance of the class.
            DontDestroyOnLoad(gameObject);
            zendevexAPI = this;
        }
        else if(zendevexAPI != this)
        {
            // Destroy this duplicate instance.
            Destroy(gameObject);
            return;
        }

        // Only the surviving instance reaches this, so initialization and the first auto-login run
        // once per kept panel.
        Zendevex.I.Initialize("YOUR_ZENDEVEX_APP_ID", true);

        AutoLoginGUIWindowCode();
    }

    private void OnGUI()
    {
        // Make a background box
        GUI.skin = zendevexApiSkin1;
        // The box hugs the right edge with an 8-pixel gap; on a 1920-pixel-wide screen x is 1920 -
        // 160 - 8 = 1752, so it spans 1752 to 1912.
        Rect box = new Rect(Screen.width-BOX_WIDTH-BORDER_X2, 0f, BOX_WIDTH, BOX_HEIGHT);
        // Drops the height to 50 pixels, enough for the status row alone, while collapsed or while
        // the service draws its own GUI.
        if (Zendevex.I.IsShowingGui() ||_minimized) {
            box.height = BOX_HEIGHT_SMALL;
            box.width = BOX_WIDTH;
        }

        GUILayout.BeginArea(new Rect(box.x, box.y, box.width, box.height));
        GUILayout.Space(BORDER_X2);
        GUILayout.BeginHorizontal();
        GUILayout.BeginVertical();
        GUILayout.Label("ZENDEVEX:  " + (User.LoggedIn() ? "Logged in" : "Logged out"));
        GUILayout.Label(User.Current.Nickname);
        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();

        // The expand/contract icon is hidden while the service GUI is up, so the panel stays in
        // its small form then.
        if (!Zendevex.I.IsShowingGui())
        {
            // The second skin styles only the icon button; the first is restored right after the
            // row.
            GUI.skin = zendevexApiSkin2;
            if (GUILayout.Button(_minimized ? expandTex : contractTex, GUILayout.Width(32f), GUILayout.Height(32f)))
            {
                _minimized = !_minimized;
            }
        }
        GUILayout.EndHorizontal();

        GUI.skin = zendevexApiSkin1;

        if (Zendevex.I.IsShowingGui())
        {
        }
        else
        {
            if (_minimized == false)
            {
                GUILayout.FlexibleSpace();

                GUILayout.BeginHorizontal();
                GUILayout.BeginVertical();

                // AutoLogin stays clickable whatever the login state.
                GUI.enabled = true;
                if (GUILayout.Button("AutoLogin", GUILayout.MaxHeight(BUTTON_HEIGHT)))
                {
                    AutoLoginGUIWindowCode();
                }


                // Login and Register are greyed out once a user is logged in.
                GUI.enabled = !User.LoggedIn();

                if (GUILayout.Button("Login", GUILayout.MaxHeight(BUTTON_HEIGHT)))
                {
                    LoginGUIWindowCode();
                }

                GUI.enabled = !User.LoggedIn();
                if (GUILayout.Button("Register", GUILayout.MaxHeight(BUTTON_HEIGHT)))
                {
                    RegisterGUIWindowCode();
                }

                // Inverts the value from the Register line, so Logout is enabled only when logged
                // in; logged out, that line gives true and this gives false.
                GUI.enabled = !GUI.enabled;
                if (GUILayout.Button("Logout", GUILayout.MaxHeight(BUTTON_HEIGHT)))
                {
                    LogoutExampleCode();
                }

                GUI.enabled = User.LoggedIn();

                GUILayout.FlexibleSpace();

                GUILayout.EndVertical();
                GUILayout.EndHorizontal();
            }
        }

        GUILayout.EndArea();
    }

    private static void AutoLoginGUIWindowCode()
    {
        Zendevex.I.AutoLogin((user, autoLoginException) =>
        {
            // A failure only logs an error; on success the nickname is read only after checking
            // the user is really logged in.
            if (autoLoginException != null)
            {
                Debug.LogError("Autologin failed,probably user not logged-in to https://www.zendevex");
            }
            else
            {
                if (User.LoggedIn())
                {
                    Debug.Log("Auto login success. Nickname " + User.Current.Nickname);
                }
            }
        });
    }

    private static void LoginGUIWindowCode()
    {
        // The exception argument is not inspected; success is judged only by User.LoggedIn()
        // afterwards.
        Zendevex.I.Login(loginRegisterException =>
        {
            if (User.LoggedIn())
            {
                Debug.Log("User logged in: Nickname " + User.Current.Nickname);
            }
        });
    }

    private static void RegisterGUIWindowCode()
    {
        Zendevex.I.Register(loginRegisterException =>
        {
            if (User.LoggedIn())
            {
                Debug.Log("User logged in: Nickname " + User.Current.Nickname);
            }
        });
    }

    private static void ShowNickname()
    {
        if (User.LoggedIn())
        {
            Debug.Log("Welcome: " + User.Current.Nickname);
        }
        else
        {
            Debug.Log("Not logged-in to zendevex");
        }
    }

    private static void ProfileExampleCode()
    {
        // Does nothing when no user is logged in, and passes no callback to Profile.
        if (User.LoggedIn() == false) return;

        Zendevex.I.Profile(null);
    }

    private static void LogoutExampleCode()
    {
        if (User.LoggedIn() == false) return;

        Zendevex.I.Logout(null);
    }

    private static Action<User, Exception> OnLogged;
    private static Action<Exception> OnAutoLoginFailed;
    private static Action<Exception> OnLoginFailed;
}
