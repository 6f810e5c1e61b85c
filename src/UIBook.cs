/*
 * Shows a book entry: the first bookInfo entry whose key matches toggles the panel and fills its
 * title and body. An unknown key does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBook : MonoBehaviour
{
	public void OpenBookByKey(string key)
	{
		for (int i = 0; i < this.bookInfo.Length; i++) {
			if (this.bookInfo[i].key != key) continue;
			this.panel.SetActive(!this.panel.activeInHierarchy);
			this.title.text = this.bookInfo[i].title;
			this.body.text = this.bookInfo[i].body;
			break;
		}
	}

    public GameObject panel;
    public Text title;
    public Text body;
    public BookInfo[] bookInfo;
}
