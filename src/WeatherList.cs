/*
 * Holds an ordered list of weather entries, each with an id, a city name and an autolocation flag,
 * and reads them by index.
 */
using System;
using System.Collections.Generic;

public class WeatherList
{
    List<WeatherListItem> _lst = new List<WeatherListItem>();

    public WeatherList()
    {

    }

    public int GetListCount()
    {
        return _lst.Count;
    }

    public void Clear()
    {
        _lst.Clear();
    }

    public int GetElementId(int index)
    {
        // Out-of-range indexes return -1 here, an empty string for names and false for the flag,
        // instead of throwing.
        if (index <0 || index>=_lst.Count)
        {
            return -1;
        }
        return _lst[index].id;
    }

    
    public string GetElementName(int index)
    {
        if (index < 0 || index >= _lst.Count)
        {
            return string.Empty;
        }
        return _lst[index].cityName;
    }

    public bool GetElementAutolocation(int index)
    {
        if (index < 0 || index >= _lst.Count)
        {
            return false;
        }
        return _lst[index].isAutolocation;
    }

    /// <summary>
    /// Items keep insertion order, and duplicates are not checked.
    /// </summary>
    public void AddItem(int id,string name,bool isAutolocation)
    {
        _lst.Add(new WeatherListItem(id,name,isAutolocation));
    }


	
	
	class WeatherListItem
	{
		public int id;
		public bool isAutolocation;
		public string cityName;
		
		public WeatherListItem(int id_num, string name, bool autolocation)
		{
			id=id_num;
			cityName=name;
			isAutolocation=autolocation;
		}
	}
}
