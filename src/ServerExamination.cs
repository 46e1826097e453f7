/*
 * Sends one check request to a server and exposes the result through static properties. The static
 * constructor creates a hidden GameObject that survives scene loads and hosts the coroutines.
 * Callers yield on IRequestWWW. That waits up to five seconds for the response and sets IsDone on
 * success. On an error, a timeout or an exception it clears IsDone and switches BaseURL to the
 * fallback address. Each later request is sent to whatever BaseURL currently holds.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;

public class ServerExamination : MonoBehaviour {
    private static readonly ServerExamination mMonoBehaviour;

    static ServerExamination() {
        GameObject go = new GameObject("ServerExamination");
        mMonoBehaviour = go.AddComponent<ServerExamination>();
        UnityEngine.Object.DontDestroyOnLoad(go);

        if (!string.IsNullOrEmpty(BaseURL)) {
            return;
        }

        var url = new[] { "https://primary-server.example/", "yukutoshi", "/" };
        BaseURL = StringBuild(url);
    }

    public static bool IsDone { get; private set; }

    public static bool IsTimeout { get; private set; }

    public static string BaseURL { get; private set; }

    /// <summary>
    /// Must be yielded or started as a coroutine, because the real work runs through StartCoroutine
    /// on the hidden instance.
    /// </summary>
    public static IEnumerator IRequestWWW() {
        return mMonoBehaviour._IRequestWWW();
    }

    private IEnumerator _IRequestWWW() {
        string url = StringBuild(BaseURL, "init_and.php", "?version=", "101");
        using (WWW www = new WWW(url)) {
            // Time is measured with Time.time, so the five-second limit stops counting while
            // Time.timeScale is 0.
            IEnumerator timeout = ResponceCheckForTimeOutWWW(www, 5f);
            yield return StartCoroutine(timeout);

            try {
                // The isDone check is needed because the timeout loop can exit while the request
                // is still running.
                if (www.isDone && !IsTimeout) {
                    if (string.IsNullOrEmpty(www.error)) {
                        IsDone = true;
                    } else {
                        RequestWWWFaild();

                        string error = StringBuild("エラーが発生しました。\n",
                                                    "http://fallback-server.example/",
                                                    "に切り替えます。\n",
                                                    www.error);
                        Debug.LogWarning(error);
                    }
                } else {
                    RequestWWWFaild();

                    string error = StringBuild("通信がタイムアウトしました\n",
                                                "http://fallback-server.example/",
                                                "に切り替えます。");
                    Debug.LogWarning(error);
                }
            } catch (Exception exception) {
                RequestWWWFaild();

                string error = StringBuild("サーバーと通信できません、ファイルの確認をして下さい。\n", exception.Message);
                Debug.LogError(error);
            }
        }
        yield return null;
    }

    private IEnumerator ResponceCheckForTimeOutWWW(WWW www, float timeout) {
        float requestTime = Time.time;
        // Reset on every call so that an earlier timeout does not carry over into this request.
        IsTimeout = false;
        while (false == www.isDone) {
            if (Time.time - requestTime < timeout) {
                yield return null;
            } else {
                IsTimeout = true;
                break;
            }
        }
        yield return null;
    }

    private void RequestWWWFaild() {
        // Cleared here so that a success from an earlier request does not survive this failure.
        IsDone = false;

        var url = new[] { "http://fallback-server.example/", "yukutoshi", "/" };
        BaseURL = StringBuild(url);
    }

    /// <summary>
    /// Appends each argument's string form in order, so ("a", 1, "/") gives "a1/".
    /// </summary>
    private static string StringBuild(params object[] objects) {
        var sb = new StringBuilder();
        for (int i = 0; i < objects.Length; i++) {
            sb.Append(objects[i]);
        }
        return sb.ToString();
    }
}
