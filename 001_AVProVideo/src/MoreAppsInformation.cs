/*
 * Displays one app entry inside a group. Set activates the entry and downloads its text file, and
 * Display fills in the name, the store link table, the icon and optional notes. The file's first
 * line is the name, the second the store links and the third the icon file name, and an optional
 * fourth holds extra notes. The icon arrives through a second download. OpenLink later uses the
 * link table for the running platform.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MoreAppsInformation : MonoBehaviour
{
    public Text nameText;
    public Text furtherText;
    public Text linkText;
    public Image img;

    string[] data;

    Dictionary<RuntimePlatform, string> storeLinks;
    Dictionary<string, string> localizedNames;
    Dictionary<string, string> furtherNotes;
    string defName;

    public MoreAppsInterface mainInterface;

    void Start()
    {
    }

    void Update()
    {

    }

    public void Set(string url, string dataName)
    {
        gameObject.SetActive(true);
        StartCoroutine(LoadMainFile(url, dataName));
    }

    IEnumerator LoadMainFile(string url, string dataName)
    {
        // On a download error the entry stays active but empty, because Display only runs once
        // data holds the split lines.
        WWW w = new WWW(GetRandomFileExtension(url + dataName.Trim()+ ".txt"));
        yield return w;
        if (!string.IsNullOrEmpty(w.error))
        {
            w.Dispose();
            yield break;
        }
        data = w.text.Split('\n');
        w.Dispose();
        Display(url);
    }

    public void Display(string url)
    {
        // Display needs data loaded by LoadMainFile. Names use the '*'/'|' format with trimmed
        // keys and values and fall back to the "def" entry.
        if (!data[0].Contains("|"))
        {
            nameText.text = data[0];
        }
        else
        {
            localizedNames = new Dictionary<string, string>();
            string[] namesRaw = data[0].Split('*');
            for (int i = 0; i < namesRaw.Length; i++)
            {
                string[] name = namesRaw[i].Split('|');
                localizedNames.Add(name[0].Trim(), name[1].Trim());
            }
            if (mainInterface.languageIndicator == string.Empty || !localizedNames.ContainsKey(mainInterface.languageIndicator))
            {
                nameText.text = localizedNames["def"];
            }
            else
            {
                nameText.text = localizedNames[mainInterface.languageIndicator];
            }
        }

        storeLinks = new Dictionary<RuntimePlatform, string>();
        // Link entries are comma-separated code|link pairs. AND and IOS each map to one platform,
        // and PC maps to both the Windows and macOS editor and player. Unknown codes are skipped,
        // and a repeated platform makes Add throw.
        string[] storeLinkRaw = data[1].Split(',');
        for (int i = 0; i < storeLinkRaw.Length; i++)
        {
            string[] storeLink = storeLinkRaw[i].Split('|');
            switch (storeLink[0])
            {
                case "AND":
                    storeLinks.Add(RuntimePlatform.Android, storeLink[1]);
                    break;
                case "IOS":
                    storeLinks.Add(RuntimePlatform.IPhonePlayer, storeLink[1]);
                    break;
                case "PC":
                    storeLinks.Add(RuntimePlatform.WindowsEditor, storeLink[1]);
                    storeLinks.Add(RuntimePlatform.WindowsPlayer, storeLink[1]);
                    storeLinks.Add(RuntimePlatform.OSXEditor, storeLink[1]);
                    storeLinks.Add(RuntimePlatform.OSXPlayer, storeLink[1]);
                    break;
            }
            linkText.text = "Store";
        }

        StartCoroutine(LoadIcon(url, data[2]));
        // The interface parents the entry with transform.parent, which keeps world scale, so the
        // local scale is reset to 1 here.
        gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        // With exactly three lines there are no notes; an empty fourth line also leaves the notes
        // blank.
        if (data.Length == 3)
        {
            furtherText.text = string.Empty;
            return;
        }

        if (!data[3].Contains("|"))
        {
            furtherText.text = data[3];
        }
        else
        {
            furtherNotes = new Dictionary<string, string>();
            string[] noteRaw = data[3].Split('*');
            for (int i = 0; i < noteRaw.Length; i++)
            {
                string[] name = noteRaw[i].Split('|');
                furtherNotes.Add(name[0], name[1]);
            }
            if (mainInterface.languageIndicator == string.Empty || !furtherNotes.ContainsKey(mainInterface.languageIndicator))
            {
                furtherText.text = furtherNotes["def"];
            }
            else
            {
                furtherText.text = furtherNotes[mainInterface.languageIndicator];
            }
        }
    }

    private IEnumerator LoadIcon(string url, string dataName)
    {
        WWW w = new WWW(GetRandomFileExtension(url + dataName.Trim() + ".png"));
        yield return w;
        Texture2D texture = w.texture;
        w.Dispose();
        // The sprite covers the whole texture with its pivot at the bottom-left corner, and the
        // colour turns opaque white once the icon is in.
        img.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0f, 0f));
        img.color = new Color(1f, 1f, 1f, 1f);
    }

    public void OpenLink()
    {
        // Nothing opens before the links are loaded or when the running platform has no link.
        if (storeLinks != null && storeLinks.ContainsKey(Application.platform))
            Application.OpenURL(storeLinks[Application.platform]);
    }

    public string GetRandomFileExtension(string file)
    {
        return file + "?p=" + UnityEngine.Random.Range(0, 1000);
    }
}
