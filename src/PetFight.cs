/*
 * Calls an empty OnPetFight every second, starting 0.1 seconds after Start.
 */
using UnityEngine;

public class PetFight : MonoBehaviour
{
    void Start()
    {
        InvokeRepeating("OnPetFight", 0.1f, 1f);
    }

    void OnPetFight()
    {

    }
}
