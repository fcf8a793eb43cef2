/*
 * Defines a Unity component whose Start and Update callbacks both have empty bodies, so attaching
 * it adds no behaviour.
 */
using UnityEngine;

public class ActivitySalesUnit : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
