/*
 * MonoBehaviour whose only member is an empty Start method.
 */
using NetProtocol;
using PureMVC.Interfaces;
using UnityEngine;

public class MainMenuButtonGroup : MonoBehaviour
{
    void Start()
    {

    }
}
