/*
 * Clicking the object downloads the URL; on success the bytes are decoded as UTF-16, saved as a
 * .txt file in persistent data, and the Loading object may be told to refresh its screenplay.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;
using System.IO;

[System.Serializable]
public class DownloadSP : MonoBehaviour {
    public string url;
    public string fileName;
    public WWW w;
    public bool updateScreenplay;

	
	public virtual void Start () {	
	}
	
	public virtual void Update () {
	}
	
	public virtual IEnumerator OnMouseUp () {
        w = new WWW(url);
        yield return w;
        // A download error ends the coroutine before any file is written.
        if (!string.IsNullOrEmpty(w.error)) yield break;
        DownloadFile();
		yield break;
	}
	
	public virtual void DownloadFile () {
        UnicodeEncoding encoding = new UnicodeEncoding();

        string fileContents = encoding.GetString(w.bytes);
        var basePath = Application.persistentDataPath + "/";
        if(!Directory.Exists(basePath)) Directory.CreateDirectory(basePath);
		// The file name gets ".txt" appended, and an existing file with that name is overwritten.
		File.WriteAllText(basePath + fileName + ".txt", fileContents, encoding);
        if(updateScreenplay)
            UpdateScreenplay();
	}
	
	public virtual void UpdateScreenplay () {
        GameObject.Find("Loading").GetComponent<Loading>().UpdateScreenplay();
	}
	
	public virtual void Main () {	
	}
}
