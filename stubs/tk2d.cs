// Stand-in for the 2D Toolkit plug-in (tk2d): sprites, text meshes and the animator, which draw
// nothing. A sprite's names are the ones the host gives it.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public int spriteId;
    public Color color = Color.white;
    public List<string> spriteNames = new List<string>();
    public void SetSprite(int newSpriteId) => spriteId = newSpriteId;
    public int GetSpriteIdByName(string name) => spriteNames.IndexOf(name);
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
}

public class tk2dSpriteAnimator : MonoBehaviour { }

public class tk2dSpriteAnimationClip { }
