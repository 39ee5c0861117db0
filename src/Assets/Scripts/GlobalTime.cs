/*
 * Gets the current time from the Date header of plain HTTP responses, trying a fixed list of
 * servers in order. It returns the first successfully parsed value, or DateTime.MinValue if every
 * server fails.
 */
using UnityEngine;
using System.IO;
using System.Net;
using System;
using System.Globalization;

public class GlobalTime  {

	/// <summary>
	/// Index of the server being tried, reset to zero on each call. After a success it is left at
	/// that server's index; after total failure it equals the list length.
	/// </summary>
	public static int amountOfTries;
	
	public static System.DateTime GetNistTime()
	{
		
		string[] timeServers = new string[]{
			"nist1-ny.ustiming.org",
			"time-a.nist.gov",

			"nist1-chi.ustiming.org",
			"time.nist.gov",
			"ntp-nist.ldsbc.edu",
			"nist1-la.ustiming.org",
		};

		DateTime timeNow = DateTime.MinValue;
		amountOfTries = 0;
		while (amountOfTries < timeServers.Length)
		{
			var httpReq = (HttpWebRequest)HttpWebRequest.Create("http://" + timeServers[amountOfTries]);
			httpReq.Method = "GET";
			httpReq.Accept = "text/html, application/xhtml+xml, */*";
			httpReq.UserAgent = "Mozilla/5.0 (compatible; MSIE 10.0; Windows NT 6.1; Trident/6.0)";
			httpReq.ContentType = "application/x-www-form-urlencoded";
			httpReq.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
			Debug.Log("trying to get real internet time from server: " + timeServers[amountOfTries] + " count: " + amountOfTries);
			try
			{
				Debug.Log(" asking" + timeServers[amountOfTries] + " about the time");
				using var response = (HttpWebResponse)httpReq.GetResponse();
				// A non-OK status does not break the loop, so the next server is tried.
				if (response.StatusCode == HttpStatusCode.OK)
				{
					string dateResp = response.Headers["date"];
					// The header is read as UTC under the invariant culture. A missing or
					// differently formatted header throws, which the catch below absorbs before
					// moving to the next server.
					timeNow = DateTime.ParseExact(dateResp, "ddd, dd MMM yyyy HH:mm:ss 'GMT'", CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.AssumeUniversal);
					response.Close();
					break;
				}
			}
			catch
			{
				Debug.Log("can't connect to get global time");
			}
			httpReq.Abort();
			amountOfTries++;
		}

		return timeNow;
	}
	   
}
