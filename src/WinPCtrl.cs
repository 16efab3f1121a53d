/*
 * Switches a win animator between named states with CrossFade, using a normalized transition
 * duration of 1, and keeps WinText on this object's position.
 */
using UnityEngine;

public class WinPCtrl : MonoBehaviour
{
    //anim 
    public GameObject WinText;
    public Sprite[] WinNumSpr;

    // Use this for initialization
    void Start ()
    {        
        gameObject.GetComponent<Animator>().CrossFade("Close", 1);

    }
	
    public void AnimUP()
    {
        gameObject.GetComponent<Animator>().CrossFade("WinPP", 1);
    }

    public void AnimDown()
    {
        gameObject.GetComponent<Animator>().CrossFade("WinPPClose", 1);
    }

    public void AnimClose()
    {
        gameObject.GetComponent<Animator>().CrossFade("Close", 1);
    }

    public void AnimStay()
    {
        gameObject.GetComponent<Animator>().CrossFade("WinStay", 1);
    }
   void Update()
    {
        // Copied every frame so WinText follows this object while it animates.
        WinText.transform.position = gameObject.transform.position;
    }
}
