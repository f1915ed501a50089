/*
 * Declares a handler delegate that receives a YandexAppMetricaConfig instance.
 */
using UnityEngine;
using YMMJSONUtils;

public delegate void ConfigUpdateHandler(YandexAppMetricaConfig config);
