/*
 * An empty component whose Start and Update methods do nothing.
 */
using System;
using UnityEngine;


[Serializable]
public class NewBestRemain : MonoBehaviour
{
    public void Start()
    {

    }

    public void Update()
    {

    }
}
