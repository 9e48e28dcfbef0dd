/*
 * Checks whether the device can get a location fix and reports the outcome to an optional callback
 * as a status string. TryUpdateLocation runs the check as a coroutine: it reports SERVICE_DISABLED
 * if the user has location turned off; otherwise it starts the service and waits in one-second
 * steps, up to 20, for it to leave Initializing. It then reports SERVICE_TIMEOUT,
 * LOCATION_NOTFOUND or LOCATION_FOUND, and stops the service before finishing.
 */
using System;
using System.Collections;
using UnityEngine;

public class LocationService : MonoSingleton<LocationService>
{
   public  void TryUpdateLocation(Action<string> callback)
     {
         StartCoroutine(UpdateLocationService(callback));
     }

    public IEnumerator UpdateLocationService(Action<string> callback)
    {
        if (!Input.location.isEnabledByUser)
        {
            Debug.Log("Input.location.isEnabledByUser FALSE");
            if (callback != null) callback("SERVICE_DISABLED");
            yield break;
        }
        Input.location.Start();
        int maxWait = 20;
        while (Input.location.status == LocationServiceStatus.Initializing
               && maxWait > 0)
        {
            yield return new WaitForSeconds(1);
            maxWait--;
        }
        // maxWait hits 0 after 20 waits, about 20 seconds, while the service is still
        // initializing.
        if (maxWait < 1)
        {
            Debug.Log("Timed out");
            if (callback != null) callback("SERVICE_TIMEOUT");
            Input.location.Stop();
            yield break;
        }
        if (Input.location.status == LocationServiceStatus.Failed)
        {
            Debug.Log("Unable to determine device location");
            if (callback != null) callback("LOCATION_NOTFOUND");
            Input.location.Stop();
            yield break;
        }
        else
        {
            if (callback != null) callback("LOCATION_FOUND");
        }
        Input.location.Stop();
    }
}
