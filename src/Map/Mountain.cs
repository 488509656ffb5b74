using System;
using System.Collections.Generic;
using UnityEngine;
using XDR;

/// <summary>
/// The player's map: the objects on it by their game data, and the placing of a new one.
/// </summary>
public class Mountain : MapBase
{
	public static Mountain instance = null;

	public delegate void PlaceHandler(int x, int y, IMessage masterData, byte direction);

	Dictionary<object, MapObjectInfo> _mapObjects = new Dictionary<object, MapObjectInfo>();
	IMessage _placingMaster;
	PlaceHandler _onPlaced;

	/// <summary>
	/// The model and size of what is being placed, which the map shows under the finger.
	/// </summary>
	public string _placingResourcePath;
	public int _placingSize;

	void Awake()
	{
		instance = this;
	}

	public T GetMapObject<T>(object data)
	{
		return _mapObjects[data].GetComponent<T>();
	}

	/// <summary>
	/// Puts an object on the map with its model, its MapObjectInfo and its behaviour.
	/// </summary>
	public MapObjectInfo CreateMapObject(string name, string resourcePath, byte size, IMessage master, object data, Type componentType)
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = transform;
		UnityEngine.Object model = Global.LoadResourcePrefab(resourcePath);
		if (model != null)
		{
			Global.GameObjectInstantiate(model).transform.parent = obj.transform;
		}
		MapObjectInfo info = obj.AddComponent<MapObjectInfo>();
		info._masterData = master;
		info._data = data;
		info._size = size;
		obj.AddComponent(componentType);
		_mapObjects[data] = info;
		return info;
	}

	/// <summary>
	/// Lets the player move the item over the map; onPlaced gets the cell and the direction where
	/// it is dropped.
	/// </summary>
	public void PlaceForBuy(string resourcePath, int size, IMessage master, PlaceHandler onPlaced)
	{
		_placingResourcePath = resourcePath;
		_placingSize = size;
		_placingMaster = master;
		_onPlaced = onPlaced;
	}

	/// <summary>
	/// The player drops the item being placed on a cell, turned to the direction.
	/// </summary>
	public void OnDrop(int x, int y, byte direction)
	{
		PlaceHandler onPlaced = _onPlaced;
		_onPlaced = null;
		_placingResourcePath = null;
		if (onPlaced != null)
		{
			onPlaced(x, y, _placingMaster, direction);
		}
	}
}
