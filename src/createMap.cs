/*
 * Holds grid, prefab and sprite settings for building a map, and stores map records as lines
 * appended to maps.txt under the persistent data path.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class createMap : MonoBehaviour
{
	public List<GameObject> listBox;
	public GameObject boxPrefabs;
	public GameObject tronPrefabs;
	public List<Sprite> listtron; 
	public int ngangNum, docNum;
	public float valScale;
	public int[,] mapAAA;
	public Vector2 posStart;
	Vector3 pos = new Vector3 (2.5f, 0, 0);
	maps map;
	public int mapBegin;

	void Start ()
	{
	}

	public void CreateBoxesFirst ()
	{
	}

	public void createTron (GameObject ob)
	{

	}

	public void getMap ()
	{
   
	}

	public void saveMap ()
	{
       
	}

	void saved (string s)
	{

		string savePlayerPath = "/maps.txt";
		string savePath = Application.persistentDataPath + savePlayerPath;
		if (File.Exists (savePath)) {
			// Passing true appends after the existing content, while the else branch creates the
			// file, so each call adds one line.
			StreamWriter sw = new StreamWriter (savePath, true);
			sw.WriteLine (s);
			sw.Close ();
		} else {
			StreamWriter sw = new StreamWriter (savePath);
			sw.WriteLine (s);
			sw.Close ();
		}
		// Counts saves made through this object; the value is not read back from the file.
		mapBegin++;
		Debug.Log ("save done");
	}

	/// <summary>
	/// Opens the file when it exists but reads nothing, and returns 1 in every case.
	/// </summary>
	int getLastMap ()
	{
		string savePlayerPath = "/maps.txt";
		string savePath = Application.persistentDataPath + savePlayerPath;
		if (File.Exists (savePath)) {
			StreamReader sr = new StreamReader (savePath);
			sr.Close ();
		}
		return 1;
	}
}
