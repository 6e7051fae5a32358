/*
 * Runs the race intro once. After 17.5 seconds it counts 3, 2, 1, 0 in a text, one second apart.
 * It then shows the gameplay panel, enables a child of the chosen player, hides both intro camera
 * objects, lets active opponents' rigidbodies move, and destroys itself.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AnimationEnd : MonoBehaviour {

    public GameObject GamePlayP;
    public GameObject []LerpcamObj;
    public GameObject Players;
    public GameObject[] oppent;
    public AudioClip _321Soundclip;
    AudioSource audiosourc;
    public Text _321text;
    void Start() {
        audiosourc = GetComponent<AudioSource>();
        _321text.text = string.Empty;
        StartCoroutine(Countdown());
    }

    IEnumerator Countdown()
    {
        // The 17.5 s delay plus four 1 s steps puts the race start 21.5 s after Start.
        yield return new WaitForSeconds(17.5f);
        _321text.text = "3";
        yield return new WaitForSeconds(1);
        _321text.text = "2";
        yield return new WaitForSeconds(1);
        _321text.text = "1";
        yield return new WaitForSeconds(1);
        _321text.text = "0";
        yield return new WaitForSeconds(1);
        GamePlayP.SetActive(true);
        // player_num is 1-based, so player 1 is child 0, and that child's second child (index 1)
        // is switched on.
        Players.transform.GetChild(GUIManager.player_num - 1).GetChild(1).gameObject.SetActive(true);
        LerpcamObj[0].SetActive(false);
        LerpcamObj[1].SetActive(false);
        foreach (GameObject obj in oppent)
        {
            if (obj.active == true)
            {
                obj.GetComponent<Rigidbody>().isKinematic = false;
            }
        }
        Destroy(gameObject);
    }

    public void _321GoSound() {
        audiosourc.PlayOneShot(_321Soundclip, 0.7f);
    }
}
