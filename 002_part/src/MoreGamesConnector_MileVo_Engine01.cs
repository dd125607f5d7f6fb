/*
 * Reports the localized text content path as the language, also storing it in the inherited
 * identifier field.
 */
using UnityEngine;
using System;

[System.Serializable]
public class MoreGamesConnector_MileVo_Engine01 : MoreGamesConnector
{
    public MoreGamesConnector_MileVo_Engine01()
    {
        return;
    }
    public override string GetLanguage()
    {
        var contentPath = LocalizationManager.locaManager.GetContentPath("text");
        identifier = contentPath;
        return contentPath;
    }
}
