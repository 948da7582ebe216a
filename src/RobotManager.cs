/*
 * Start creates maxCount GameObjects, adds a Robot component to each and keeps them in robots.
 */
using UnityEngine;
using System.Collections.Generic;
public class RobotManager : MonoBehaviour {
    public int maxCount = 2;
    public List<Robot> robots = new List<Robot>();
    void Awake()
    {
        Application.runInBackground = true;
    }
	void Start () {
        for (int i = 0; i < maxCount; ++i)
        {
            // The random suffix makes names, and so robot logins, differ between runs.
            GameObject robotGo = new GameObject("robot_" + i + UnityEngine.Random.Range(0, int.MaxValue));
            Robot robot = robotGo.AddComponent<Robot>();
            robots.Add(robot);
        }
	}
    void OnDestroy()
    {
        
    }
}
