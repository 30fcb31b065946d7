/*
 * Defines a component whose Start and Update do nothing.
 */
using UnityEngine;

public class DangerousObject : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
