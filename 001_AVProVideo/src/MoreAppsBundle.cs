/*
 * Shows one titled group of app entries. Set downloads the group's text file and writes its first
 * line, plain or localized, into the headline. The interface parents the entries under list, and
 * CalcBackground sizes the background around them. GetHeight and GetWidth refresh the background
 * before reporting a size.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MoreAppsBundle : MonoBehaviour
{
    public GameObject list;
    public float headlineHeight;

    public Text text;

    public GameObject bundleBG;

    [HideInInspector]
    public float spacing;

    Dictionary<string, string> localizedNames;

    public MoreAppsInterface mainInterface;

    public float GetHeight()
    {
        // The background is refreshed first so that it matches the list when the size is read.
        CalcBackground();
        return list.GetComponent<RectTransform>().rect.height + spacing + headlineHeight;
    }

    public float GetWidth()
    {
        CalcBackground(true);
        return list.GetComponent<RectTransform>().rect.width + spacing;
    }

    public void Set(string url, string dataName)
    {
        StartCoroutine(LoadMainFile(url, dataName));
    }

    public void SetSize(int amount)
    {
    }

    IEnumerator LoadMainFile(string url, string dataName)
    {
        // The random query makes the URL differ on each request; on a download error the headline
        // is left unchanged.
        WWW w = new WWW(GetRandomFileExtension(url + dataName.Trim()+ ".txt"));
        yield return w;
        if (!string.IsNullOrEmpty(w.error))
        {
            yield break;
        }
        string[] datas = w.text.Split('\n');
        // In localized form, entries are joined by '*' and each is a key, '|' and a name, e.g.
        // en|Name*def|Name. Keys stay untrimmed, a repeated key makes Add throw, and "def" is used
        // when the language is empty or missing.
        if (!datas[0].Contains("|"))
        {
            text.text = datas[0];
        }
        else
        {
            localizedNames = new Dictionary<string,string>();
            string[] namesRaw = datas[0].Split('*');
            for (int i = 0; i < namesRaw.Length; i++)
            {
                string[] name = namesRaw[i].Split('|');
                localizedNames.Add(name[0], name[1]);
            }
            if (mainInterface.languageIndicator == string.Empty || !localizedNames.ContainsKey(mainInterface.languageIndicator))
            {
                text.text = localizedNames["def"];
            }
            else
            {
                text.text = localizedNames[mainInterface.languageIndicator];
            }
        }
    }

    public void CalcBackground(bool mainOrientationVertical = false)
    {
        if (!mainOrientationVertical)
        {
            // By default the background height becomes list height + headlineHeight + 20; with
            // true, only the width follows the list.
            bundleBG.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, list.GetComponent<RectTransform>().rect.height + headlineHeight + 20);
        }
        else
        {
            bundleBG.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, list.GetComponent<RectTransform>().rect.width);
        }
    }

    public string GetRandomFileExtension(string file){
		// Random.Range with ints excludes the maximum, so p runs from 0 to 999.
		return file + "?p=" + UnityEngine.Random.Range(0,1000);
	}
}
