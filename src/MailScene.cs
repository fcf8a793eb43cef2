/*
 * Scene subclass for mail that exposes only a birth position transform.
 */
using UnityEngine;
using PrireLin.Buff;
using PrireLin.Character;
using PrireLin.Files;

public class MailScene : Scene
{
	public Transform				birthPos;
}
