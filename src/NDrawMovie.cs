/*
 * Plays a full-screen movie, then stops audio and loads the lobby scene.
 */
using UnityEngine;

public class NDrawMovie : MonoBehaviour {

    public float showTime = 41.0f;

    private bool isNextScene = false;

	void Start () {

        Handheld.PlayFullScreenMovie("moive.mp4", Color.black, FullScreenMovieControlMode.Hidden);

        // isNextScene makes Close do its work once, whether it is reached from here or from the
        // showTime countdown in Update.
        Close();
	}
	
	// Update is called once per frame
	void Update () {

        showTime -= Time.deltaTime;

        if (showTime < 0 && !isNextScene)
        {
            Close();
        }
	}

    void OnGUI()
    {        
        
    }

    private void Close()
    {
        if (!isNextScene)
        {
            isNextScene = true;
            NManagerAudio.Instance.StopAudio();
            NManagerScene.RunLobbyScene();
        }
    }
}
