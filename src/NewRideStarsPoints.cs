/*
 * Shows mount star and point progress by toggling prebuilt star, point and shine objects: lit
 * stars count re.star, points run from 0 through re.point, and one shine marks the current point,
 * with a separate layout for the final stage.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using NetProtocol;

public class NewRideStarsPoints : MonoBehaviour
{
	public UIGrid nStars;
	public UISprite nBgp;

	public List<GameObject> Stars = new List<GameObject>();
	public List<GameObject> Points = new List<GameObject>();
	public List<GameObject> Shinnes = new List<GameObject>();

	public void StarsPoints(MountGetResp re, Mountcfg cfg)
	{
		// 此时为最后一个阶
		if (re.star == cfg.starsPerId && re.point == 0 && cfg.nextId == 0)
		{
			// Full stars, no points and no next id mean the final stage.
			TheLastRide(re, cfg);
			return;
		}

		for (int i = 0; i < Stars.Count; ++i)
		{
			Stars[i].SetActive(false);
		}

		for (int i = 0; i < Points.Count; ++i)
		{
			Points[i].SetActive(false);
		}

		for (int i = 0; i <= re.star - 1; ++i)
		{
			Stars[i].SetActive(true);
		}

		// Inclusive bound: re.point 2 lights Points 0 to 2, and re.star 3 lit Stars 0 to 2 above.
		for (int i = 0; i <= re.point; ++i)
		{
			Points[i].SetActive(true);
		}

		for (int i = 0; i < Shinnes.Count; ++i)
		{
			Shinnes[i].SetActive(false);
		}

		if (re.star == 0)
		{
			nBgp.gameObject.SetActive(false);
		}
		else
		{
			nBgp.gameObject.SetActive(true);
		}

		Shinnes[re.point].SetActive(true);
		nStars.Reposition();
	}

	void TheLastRide(MountGetResp re, Mountcfg cfg)
	{
		for (int i = 0; i < Stars.Count; ++i)
		{
			Stars[i].SetActive(false);
		}
		
		for (int i = 0; i < Points.Count; ++i)
		{
			Points[i].SetActive(false);
		}

		for (int i = 0; i <= re.star - 1; ++i)
		{
			Stars[i].SetActive(true);
		}

		// The final stage lights the first ten points and no shine, leaving nBgp as it was.
		for (int i = 0; i < 10; ++i)
		{
			Points[i].SetActive(true);
		}

		for (int i = 0; i < Shinnes.Count; ++i)
		{
			Shinnes[i].SetActive(false);
		}

		nStars.Reposition();
	}
}
