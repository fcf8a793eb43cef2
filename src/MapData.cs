/*
 * Builds the current map's layout from two XML text assets. The constructor finds the scene
 * element in cfg_scene whose id matches MapSceneManager.curMapID and reads its mask_id. It then
 * loads the asset named "mapMask" plus that id and copies the children of body into the fields.
 * Everything is read at construction, so curMapID must be set and both assets must be available
 * first.
 */
using Config;
using PrireLin.Loader;
using PrireLin.Managers;
using System.Globalization;
using System.Xml;
using UnityEngine;

public class MapData
{

    public int mapID;
    public int maskID;
    public string mapName;
    public int bgWidth;
    public int bgHeight;
    public int row;
    public int column;
    public int imgRowNum;
    public int imgColumnNum;
    public string[] maskData;
    public string[] coverData;

    public float minCameraY;
    public float maxCameraX;


    public MapData()
    {
        
        string xmlTxt = AssetsLoader.Get("cfg_scene").GetText();
        XmlDocument xml = new XmlDocument();
        xml.LoadXml(xmlTxt);
        XmlElement root = xml.DocumentElement;

        // The id is inserted as text into an XPath predicate; when no scene matches,
        // SelectSingleNode returns null.
        XmlElement scene = (XmlElement)root.SelectSingleNode("/root/scene[@id=\"" + MapSceneManager.curMapID + "\"]");

        string mapXmlTxt = AssetsLoader.Get("mapMask" + scene.GetAttribute("mask_id")).GetText();
        XmlDocument mapXml = new XmlDocument();
        mapXml.LoadXml(mapXmlTxt);

        maskID = int.Parse(scene.GetAttribute("mask_id"));
        mapID = int.Parse(mapXml.SelectSingleNode("body").SelectSingleNode("id").InnerText);
        mapName = mapXml.SelectSingleNode("body").SelectSingleNode("name").InnerText;

        // The camera limits parse with the invariant culture, so "1.5" reads the same on any
        // locale, while the integer fields use the current culture.
        minCameraY = float.Parse(mapXml.SelectSingleNode("body").SelectSingleNode("minCameraY").InnerText, CultureInfo.InvariantCulture);
        maxCameraX = float.Parse(mapXml.SelectSingleNode("body").SelectSingleNode("maxCameraX").InnerText, CultureInfo.InvariantCulture);
        bgWidth = int.Parse(mapXml.SelectSingleNode("body").SelectSingleNode("width").InnerText);
        bgHeight = int.Parse(mapXml.SelectSingleNode("body").SelectSingleNode("height").InnerText);
        row = int.Parse(mapXml.SelectSingleNode("body").SelectSingleNode("row").InnerText);
        column = int.Parse(mapXml.SelectSingleNode("body").SelectSingleNode("column").InnerText);
        imgRowNum = int.Parse(mapXml.SelectSingleNode("body").SelectSingleNode("imgRowNum").InnerText);
        imgColumnNum = int.Parse(mapXml.SelectSingleNode("body").SelectSingleNode("imgColumnNum").InnerText);
        string mask = mapXml.SelectSingleNode("body").SelectSingleNode("mask").InnerText;
        string cover = mapXml.SelectSingleNode("body").SelectSingleNode("cover").InnerText;

        // Mask and cover are kept as raw comma-split strings; for example, "0,1,1" gives three
        // entries.
        maskData = mask.Split(',');
        coverData = cover.Split(',');
    }
}
