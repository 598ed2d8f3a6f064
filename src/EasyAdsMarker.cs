/*
 * An empty class with no fields, members or behavior of its own.
 */
using UnityEngine;

class EasyAdsMarker
{
}
