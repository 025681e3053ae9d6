/*
 * An empty MonoBehaviour; attaching it to a GameObject adds no behaviour.
 */
using UnityEngine;

public class BuildAssetBundle : MonoBehaviour {
}
