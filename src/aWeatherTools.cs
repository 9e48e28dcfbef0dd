/*
 * Static helpers for weather data. They flatten an XmlNodeList into a List and parse a forecast
 * node's start time. They also find the shortest way between two values on a 0-to-1 range that
 * wraps around, by building three PathFrom0to1 candidates and comparing their Lenght sums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

public static class aWeatherTools
{
    public static List<XmlNode> ConvertXmlNodeListToList(XmlNodeList xmlNodeList)
    {
		return xmlNodeList.Cast<XmlNode>().ToList();
    }

    /// <summary>
    /// Calculates the forecast time for a forecast XmlNode
    /// </summary>
    public static DateTime CalculateForecastTime(XmlNode forecast, bool offsetUTC)
    {
        // Turns a value shaped like yyyy-MM-ddTHH:mm:ss into yyyy/MM/dd HH:mm:ss before
        // DateTime.Parse, which uses the current culture. A missing "from" attribute throws.
        string forecastTime = forecast.Attributes.GetNamedItem("from").Value;
        return DateTime.Parse(forecastTime.Replace('T', ' ').Replace('-', '/'));
    }

	/// <summary>
	/// Calculates the shortest path between float A to 1 and float B to 0 using a PathFrom0to1 class
	/// </summary>
	public static PathFrom0to1 CalculatePath(float start, float end)
	{
		// Runs down from start to 0, then on from 1 to end.
		PathFrom0to1 zeroToOnePath = new PathFrom0to1(new[] {
			new KeyValuePair<float, float>(start, 0.0f),
			new KeyValuePair<float, float>(1.0f, end)});

		// Runs up from start to 1, then on from 0 to end.
		PathFrom0to1 oneToZeroPath = new PathFrom0to1(new[] {
			new KeyValuePair<float, float>(start, 1.0f),
			new KeyValuePair<float, float>(0.0f, end)});

		PathFrom0to1 simplePath = new PathFrom0to1(new[] {
			new KeyValuePair<float, float>(start, end)});

		PathFrom0to1 calculatedPath;
		// With start 0.9 and end 0.1 the candidates measure 1.8, 0.2 and 0.8, so the upward wrap
		// wins. Ties with the direct path favour the direct path.
		if (zeroToOnePath.Lenght > oneToZeroPath.Lenght)
		{
			calculatedPath = oneToZeroPath.Lenght < simplePath.Lenght ? oneToZeroPath : simplePath;
		}
		else
		{
			calculatedPath = zeroToOnePath.Lenght < simplePath.Lenght ? zeroToOnePath : simplePath;
		}

		return calculatedPath;
	}
}

public class PathFrom0to1
{
	public KeyValuePair<float, float>[] PathLines;

	public PathFrom0to1(KeyValuePair<float, float>[] pathLines)
	{
		PathLines = pathLines;
	}

	public float Lenght
	{
		get
		{
			float lenght = 0;
			// Each pair is one segment from Key to Value, and the total is the sum of their
			// absolute spans; an empty array gives 0.
			foreach (var path in PathLines)
			{
				lenght += Math.Abs(path.Key - path.Value);
			}
			return lenght;
		}
	}
}
