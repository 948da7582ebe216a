/*
 * Loads rows of dict_system_roll_tip.txt into Model records keyed by integer id, keeping a
 * dictionary for lookup and a list in file order. Load builds the path and gives DoParse to a
 * DictFileReader, and DoParse fills both collections and then calls the stored callback with the
 * file name. Dict, getList and GetModel see null collections until DoParse has run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

public class DictSystemRollTip
{
	private Dictionary<int, Model> m_dict;
	private List<Model> m_list;

	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	
	public DictSystemRollTip ()
	{
	}
	
	/// <summary>
	/// Gets the dictionary.
	/// </summary>
	/// <value>The dictionary.</value>
	public Dictionary<int, Model> Dict {
		get {
			return m_dict;
		}
	}
	
	/// <summary>
	/// Gets the list.
	/// </summary>
	/// <returns>The list.</returns>
	public List<Model> getList ()
	{
		return m_list;
	}
	
	/// <summary>
	/// Gets the model.
	/// </summary>
	/// <returns>The model.</returns>
	public Model GetModel (int id)
	{
		if (m_dict == null) {
			Debug.LogError ("DictSystemRollTip m_dict Is Null");
			return null;
		}
		
		if (m_dict.ContainsKey (id)) {
			return m_dict [id];
		}
		
		Debug.LogError ("error id:" + id);
		return null;
	}
	
	public void Load (string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		
		string filePath = path;
		// Adds a slash only when it is missing, so "data" becomes "data/dict_system_roll_tip.txt".
		if (!filePath.EndsWith ("/")) {
			filePath += "/";
		}
		filePath += GetFileName ();
		
		DictFileReader fileReader = new DictFileReader (filePath, DoParse);
	}

	public string GetFileName() {
		return "dict_system_roll_tip.txt";
	}
	
	private void DoParse (DictFileReader fileReader)
	{	
		// New collections on each parse mean a second load replaces earlier entries instead of
		// merging with them.
		m_dict = new Dictionary<int, Model> ();
		m_list = new List<Model> ();
		while (true) {
			string[] lineData = fileReader.ReadRow ();
			if (lineData == null || lineData.Length == 0) {
				break;
			}
			Model model = new Model ();
			// Columns are found by header name through typeName2Index, not by fixed position.
			model.id = DictTypeConvert.ParseInt (lineData [fileReader.typeName2Index["id"]]);
			model.title = DictTypeConvert.ParseString (lineData [fileReader.typeName2Index["title"]]);
		
			// For a repeated id the first row wins and later rows go into neither collection, so
			// the list and dictionary stay the same size.
			if (!m_dict.ContainsKey(model.id)) {
				m_dict.Add (model.id, model);
				m_list.Add (model);
			}else{
				Debug.LogError("DictSystemRollTip Parse:Same Key = " + model.id);
			}
		}

		if (m_loadFinishedCallBack != null) {
			m_loadFinishedCallBack.Invoke (GetFileName ());
		}
	}
	
	/// <summary>
	/// Model显示数据模型.
	/// </summary>
	[System.Serializable]
	public class Model
	{
		public int id;
		public string title;


		public virtual Model Clone (){
			Model newModel = base.MemberwiseClone() as Model;
			return newModel;
		}
	}
}
