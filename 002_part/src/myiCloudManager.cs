/*
 * An empty component, the type of Data.iCloudManager.
 */
using UnityEngine;
using System.Collections;

public class myiCloudManager : MonoBehaviour {
}
