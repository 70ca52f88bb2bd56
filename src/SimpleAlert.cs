using UnityEngine;

public class SimpleAlert : MonoBehaviour
{
    private static SimpleAlert instance;

    private bool isShowAlert = false;

    private string strAlertMsg;

    public static SimpleAlert Instance
    {
        get
        {
            if( instance == null )
            {
                instance = FindObjectOfType( typeof( SimpleAlert ) ) as SimpleAlert;

                if( instance == null )
                {
                    // Not marked DontDestroyOnLoad, so a scene load destroys it. The destroyed
                    // instance then compares equal to null, and a new one is made on the next
                    // access.
                    GameObject container = new GameObject();
                    container.name = "SimpleAlert";
                    instance = container.AddComponent( typeof( SimpleAlert ) ) as SimpleAlert;
                }
            }

            return instance;
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    // Draws the alert until its OK button clears the message; then a new one can be shown.
    void OnGUI()
    {
        DebugUtil.ProcAlert( ref strAlertMsg );
        // Recomputed on every GUI pass, so the flag clears as soon as OK empties the message.
        isShowAlert = string.IsNullOrEmpty( strAlertMsg ) == false;
    }

    public void ShowMessage( string strMessage )
    {
        // A message sent while another is showing is dropped, not queued.
        if( isShowAlert == true ) {
            return;
        }

        strAlertMsg = strMessage;
        isShowAlert = true;
    }
}
