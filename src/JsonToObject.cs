/*
 * Parses a JSON array, given either as a file path or as text, into a List of T using LitJson's
 * JsonMapper; the file method reads the whole file and passes its text to the content method.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using System.IO;

public static class  JsonToObject
{
    /// <summary>
    /// 将Json转换成对象的List，json数据格式为数组
    /// </summary>
    /// <typeparam name="T">对象类型,数组元素类型</typeparam>
    /// <param name="filePath">json file path</param>
    public static List<T> JsonToObject_ByJsonFile<T>(string filePath) {
        string allText =  File.ReadAllText(filePath);
        List<T> tmpObjList = JsonToObject_ByJsonContent<T>(allText);
        return tmpObjList;
    }
    /// <summary>
    /// 将Json转换成对象的List，json数据格式为数组
    /// </summary>
    /// <typeparam name="T">对象类型,数组元素类型</typeparam>
    /// <param name="conntent">json content</param>
    public static List<T> JsonToObject_ByJsonContent<T>(string conntent)
    {
        // The whole text must be a JSON array; each element is mapped to T, then copied in order
        // into the list.
        T[] objArray = JsonMapper.ToObject<T[]>(conntent);
        List<T> objArrayList = new List<T>();
        for (int i = 0; i < objArray.Length; i++)
        {
            objArrayList.Add(objArray[i]);
        }
        return objArrayList;
    }
}
