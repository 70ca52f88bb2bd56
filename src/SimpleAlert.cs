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

    public void ShowMessage( string strMessage )
    {
        if( isShowAlert == true ) {
            return;
        }

        strAlertMsg = strMessage;
        isShowAlert = true;
    }
}
