/*
 * Empty MonoBehaviour with no fields or methods, so it acts only as a marker component.
 */
using UnityEngine;

public class MailView : MonoBehaviour {
}
