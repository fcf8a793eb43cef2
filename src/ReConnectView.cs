/*
 * Empty MonoBehaviour; ReConnectMediator declares a field of this type.
 */
using UnityEngine;
using PrireLin.Managers;

public class ReConnectView : MonoBehaviour
{

}
