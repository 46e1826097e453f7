/*
 * Defines ScriptableObject data for a named text event: an ordered list of lines, each with a
 * character, face, situation, screen position, text, colour and tags.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// イベントデータ
/// このスクリプトは云わばDataBase
/// </summary>
public class TextEvent : ScriptableObject
{
    public string event_name;
    public bool text_log=true;
    public List<TextParameter> parameters = new List<TextParameter>();
}

/// <summary>
/// イベントが有する文字列のパラメーター
/// </summary>
[Serializable]
public class TextParameter
{
    public SelectCharacter character;
    public SelectCharaFace charaface;
    public SelectSituation situation;
    /// <summary>
    /// The Range attribute limits the Inspector slider to positions 0 to 2.
    /// </summary>
    [Range(0,2)]public int text_position = 0;
    [TextArea(3,3)]public string text;
    public List<TextTag> tags;
    public Color text_color = Color.white;
}

/// <summary>
/// TextParameterがもつtag
/// 同じ文字列でもパートでカラーを変えたりしたいから
/// </summary>
[Serializable]
public class TextTag
{
    /// <summary>
    /// Pairs a target string with a tag code, so that part of a line's text can be marked.
    /// </summary>
    public string target;
    [Tooltip("おぱんつ")]public string tag_code;
}
