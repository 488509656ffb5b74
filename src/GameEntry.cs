using UnityEngine;

/// <summary>
/// The GameEntry scene: asks Login for sign-in and goes on to the game when it completes.
/// </summary>
public class GameEntry : MonoBehaviour
{
	void Start()
	{
		Login.instance.onCompleteLogin = OnCompleteLogin;
		// After every Start of the scene, so that Login is ready.
		Invoke("RequestLogin", 0f);
	}

	void RequestLogin()
	{
		Login.instance.RequestLogin();
	}

	void OnCompleteLogin()
	{
		Application.LoadLevel(Global._nextSceneNameAfterLogin);
	}
}
