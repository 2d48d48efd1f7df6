// Stand-in for the iTween tween library: a small working replacement written from its callers; the path is linear.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween {
	/// <summary>
	/// Easing is never read in this stub; iTween applies the chosen ease type.
	/// </summary>
	public enum EaseType {easeOutExpo, easeInOutExpo, linear, easeInBounce};

	internal static List<iTween> tweens = new List<iTween>();
	GameObject target;
	Hashtable args;
	bool fade, started;
	float elapsed, delay, time, fromAlpha;
	Vector3 from;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Add(target, args, false);
	}

	public static void FadeTo(GameObject target, Hashtable args) {
		Add(target, args, true);
	}

	/// <summary>
	/// Callback keys such as oncomplete are stored but never called, unlike iTween.
	/// </summary>
	static void Add(GameObject target, Hashtable args, bool fade) {
		iTween tween = new iTween();
		tween.target = target;
		tween.args = args;
		tween.fade = fade;
		tween.delay = Number(args, "delay", 0);
		tween.time = Number(args, "time", 1);
		tweens.Add(tween);
	}

	static float Number(Hashtable args, string key, float value) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : value;
	}

	static float Lerp(float from, float to, float k) {
		return k < 1 ? from + (to - from) * k : to;
	}

	internal static void Step(float deltaTime) {
		foreach (iTween tween in tweens.ToArray()) {
			tween.elapsed += deltaTime;
			if (tween.elapsed < tween.delay) {
				continue;
			}
			if (!tween.started) {
				tween.from = tween.target.transform.position;
				if (tween.fade) {
					tween.fromAlpha = tween.target.guiTexture.color.a;
				}
				tween.started = true;
			}
			float k = tween.time > 0 ? (tween.elapsed - tween.delay) / tween.time : 1;
			Hashtable args = tween.args;
			if (tween.fade) {
				tween.target.guiTexture.color.a = Lerp(tween.fromAlpha, Number(args, "alpha", 0), k);
			}
			else {
				Vector3 position = tween.target.transform.position;
				// Only x and y are moved in this stub; iTween also accepts a z target.
				if (args.ContainsKey("x")) {
					position.x = Lerp(tween.from.x, Number(args, "x", 0), k);
				}
				if (args.ContainsKey("y")) {
					position.y = Lerp(tween.from.y, Number(args, "y", 0), k);
				}
				tween.target.transform.position = position;
			}
			if (k >= 1) {
				tweens.Remove(tween);
			}
		}
	}
}
