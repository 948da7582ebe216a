/*
 * On Awake, switches off Bugly debug mode, registers the app id, then enables the exception
 * handler so unhandled exceptions are captured.
 */
using UnityEngine;

public class Bugly : MonoBehaviour 
{
    public Bugly() { }
	void Awake()
	{
		BuglyAgent.ConfigDebugMode (false); 
		BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
		BuglyAgent.EnableExceptionHandler ();
	}

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
