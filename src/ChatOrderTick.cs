/*
 * Holds one static HTTPManager shared by the chat code; SetHttp creates it, and Tick advances it.
 */
using UnityEngine;
using NetWork.Layer;

public class ChatOrderTick {

	public static HTTPManager httpManager;

	public static  void SetHttp(string url,string relativeUrl){
		httpManager = new HTTPManager(false);
		httpManager.SetServerUrl(url,relativeUrl);
	}

	public static void Tick(){
		httpManager.Tick();
	}
}
