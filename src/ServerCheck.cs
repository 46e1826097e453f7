/*
 * Runs a startup sequence. With no network it shows a popup and stops. Otherwise it runs each
 * check coroutine in turn, then adds the named scene on top of the current one and hides the
 * loading object half a second later.
 */
using System.Collections;
using UnityEngine;

public class ServerCheck : MonoBehaviour
{
	[SerializeField]	GameObject	popup = default;
	[SerializeField]	GameObject	load = default;

	[SerializeField]
	string movescene="Title";
	IEnumerator Start()
	{
		if(NetworkReachability.NotReachable==Application.internetReachability)
		{
			// Waits one frame before showing the popup; the coroutine then ends, so the loading
			// object is never hidden on this path.
			yield return null;
			popup.SetActive(true);
			yield break;
		}
		yield return StartCoroutine(ICheck());
		// An empty scene name skips the scene load, but the loading object is still hidden.
		if(!string.IsNullOrEmpty(movescene))
		{
			UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(movescene,UnityEngine.SceneManagement.LoadSceneMode.Additive);
		}
		yield return new WaitForSeconds(0.5f);
		load.SetActive(false);
	}

	IEnumerator ICheck()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();

		yield return StartCoroutine(ServerExamination.IRequestWWW());
		Debug.Log("サーバーとの通信チェック-----終了");

		yield return StartCoroutine(InstallCheck.IEexecution());
		Debug.Log("インストールチェック-----終了");

		yield return StartCoroutine(ActTransmission.DataTransmission.LogToServer());
		Debug.Log("DBに登録-----終了");

		//XMLの読み込み
		yield return LoadXmlUtility.ILoad(true);
		//登録されてある広告を読み込み
		yield return AdDataUtility.IDataDeserialize();

		Handheld.StopActivityIndicator();
		yield return null;
	}
}
