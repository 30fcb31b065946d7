/*
 * Marks an object that is dangerous to the ball: GameDirector's danger frame shows the more, the
 * nearer the ball is to the closest one.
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
