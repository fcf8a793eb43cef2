/*
 * Checks text against a word table loaded from DataManager. IsPeopleWord reports whether any entry
 * occurs in it; getShowWord wraps each occurrence in red color markup; getPeopleWord masks each
 * occurrence with asterisks. Only IsPeopleWord loads the table on demand, so the other two need
 * Init or IsPeopleWord to have run first.
 */
using System;
using UnityEngine;
using PrireLin;
using PrireLin.Net;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Config;
using PrireLin.UI;

public class SpecialManager
{
    private WordsDataTbl mWords;
    public SpecialManager()
    {
    }

    private static SpecialManager _instance = new SpecialManager();
    public static SpecialManager instance
    {
        get { return _instance; }
    }

    public void Init()
    {
        mWords = DataManager.instance.GetData<WordsDataTbl>(ResConfig.TPL_MASKNAME);
    }
    /// <summary>
    /// 检测输入词条
    /// </summary>
    /// <param name="word"></param>
    /// <returns></returns>
    public bool IsPeopleWord(string word)
    {
        // Lazy load; returns false as soon as any table entry occurs anywhere in word, and true
        // only when none does.
        if (mWords == null)
        {
            Init();
        }
        for (int i = 0; i < mWords.data.Count; i++)
        {
            if (word.IndexOf(mWords.data[i]) != -1)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// 显示部分添加颜色
    /// </summary>
    /// <param name="word"></param>
    /// <returns></returns>
    public string getShowWord(string word)
    {
        string showWord = word;
        for (int i = 0; i < mWords.data.Count; i++)
        {
            if (word.IndexOf(mWords.data[i]) != -1)
            {
                // Each occurrence is wrapped in an ff0000 color tag that [-] closes, so the markup
                // adds characters but keeps the text.
                showWord = showWord.Replace(mWords.data[i], "[ff0000]" + mWords.data[i] + "[-]");
            }
        }
        return showWord;
    }
    /// <summary>
    /// 替换屏蔽词
    /// </summary>
    /// <param name="word"></param>
    /// <returns></returns>
    public string getPeopleWord(string word)
    {
        if (string.IsNullOrEmpty(word))
        {
            return word;
        }
        string showWord = word;
        for (int i = 0; i < mWords.data.Count; i++)
        {
            if (word.IndexOf(mWords.data[i]) != -1)
            {
                // The mask has the same length as the entry, so a three-character entry becomes
                // "***" and the string length stays the same.
                string star = new string('*', mWords.data[i].Length);
                showWord = showWord.Replace(mWords.data[i], star);
            }
        }
        return showWord;
    }
}
