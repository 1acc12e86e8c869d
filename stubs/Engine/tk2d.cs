// Stand-in for the 2D Toolkit script library (tk2d*): a small working replacement written from the
// game's calls, for blank art. Sprites keep a name, colour, flip and sorting order; buttons send
// their message when tapped; animators play a one-second clip and raise AnimationCompleted.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace tk2dRuntime.TileMap { }

/// <summary>Blank art: every name asked of it gets an id.</summary>
public class tk2dSpriteCollectionData
{
	readonly List<string> names = new List<string>();
	public int GetSpriteIdByName(string name)
	{
		if (!names.Contains(name)) names.Add(name);
		return names.IndexOf(name);
	}
	internal string NameOf(int id) { return names[id]; }
}

public class tk2dSpriteDefinition
{
	public string name;
}

[RequireComponent(typeof(MeshRenderer))]
public class tk2dSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData Collection { get; set; }
	public tk2dSpriteDefinition CurrentSprite { get; } = new tk2dSpriteDefinition { name = "" };
	public Color color { get; set; } = Color.white;
	public bool FlipX { get; set; }
	public int SortingOrder { get { return GetComponent<Renderer>().sortingOrder; } set { GetComponent<Renderer>().sortingOrder = value; } }

	public void SetSprite(int id) { CurrentSprite.name = Collection.NameOf(id); }
	public void SetSprite(string name) { SetSprite(Collection.GetSpriteIdByName(name)); }
	/// <summary>Local bounds: blank art is one unit square.</summary>
	public Bounds GetBounds() { return new Bounds(Vector3.zero, new Vector3(1, 1, 0)); }
}

[RequireComponent(typeof(MeshRenderer))]
public class tk2dTextMesh : MonoBehaviour
{
	public string text { get; set; } = "";
}

/// <summary>A tap on its object sends the message to the target, with the button's object.</summary>
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;

	void Update()
	{
		if (Input.GetMouseButtonUp(0) && Engine.mouseTarget == gameObject && targetObject != null)
			targetObject.SendMessage(messageName, gameObject);
	}
}

public class tk2dSpriteAnimation : MonoBehaviour { }

public class tk2dSpriteAnimationClip
{
	public string name;
}

/// <summary>A blank clip lasts one second; then the animator stops and raises AnimationCompleted.</summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimation Library;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	public tk2dSpriteAnimationClip CurrentClip { get; private set; }
	public bool Playing { get; private set; }
	float clipTime;

	public void Play() { Play(name); }
	public void Play(string clip)
	{
		CurrentClip = new tk2dSpriteAnimationClip { name = clip };
		Playing = true;
		clipTime = 0;
	}
	public void Stop() { Playing = false; }
	public void StopAndResetFrame() { Stop(); }

	void Update()
	{
		if (!Playing || (clipTime += Engine.DeltaTime) < 1 - 1e-4f) return;
		Playing = false;
		AnimationCompleted?.Invoke(this, CurrentClip);
	}
}
