/*
 * Setting the write-only languageID puts LanguageManager.Gets of that id into this object's
 * TextMeshProUGUI text.
 */
using TMPro;
using UnityEngine;

public class UILanguageLabel : MonoBehaviour {
	public string languageID {
		set {
			GetComponent<TextMeshProUGUI>().text = LanguageManager.Gets( value );
		}
	}
}
