/*
 * Turns shop events into Facebook SDK calls. A purchase is logged with its price and currency,
 * with the item count, content type and content id under the SDK's fb_ parameter names. A cancel
 * is logged as a named event whose value is summed.
 */
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

/// <summary>
/// Sends the shop's purchase and cancel events to Facebook app events.
/// </summary>
public class FBManager : MonoBehaviour
{
    public void LogPurchasedEvent(int numItems, string contentType, string contentId, string currency, float price)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters["fb_num_items"] = numItems;
        parameters["fb_content_type"] = contentType;
        parameters["fb_content_id"] = contentId;
        FB.LogPurchase(price, currency, parameters);
    }

    public void LogPurchaseCanceledEvent(float value)
    {
        FB.LogAppEvent("PurchaseCanceled", value);
    }
}
