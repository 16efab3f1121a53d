using UnityEngine;
using UnityEngine.UI;
//setup a requirment, instead of setting the order,we must define it this way, it is also a good practice
[RequireComponent(typeof(Text))]
public class LocalizationUIText : MonoBehaviour
{
	public string key;
	// Use this for initialization
	void Start ()
    {
        // Sets the text once in Start, after the manager's Awake has built the lists. It is not
        // refreshed later.
        GetComponent<Text>().text = LocalizationManager.Instance.GetText(key);
	}
}
