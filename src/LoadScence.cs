    /*
     * Waits WaitTime seconds after Start, then loads the scene named ScenceName; WaitForSeconds
     * uses scaled time, so a time scale of zero holds the load back.
     */
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.SceneManagement;
    public class LoadScence : MonoBehaviour
    {
        [SerializeField]
        float WaitTime;

        [SerializeField]
        string ScenceName;
        // Start is called before the first frame update
        void Start()
        {
            StartCoroutine(Load());
        }
    
    IEnumerator Load()
    {
        yield return new WaitForSeconds(WaitTime);
        SceneManager.LoadScene(ScenceName);
    }
}
