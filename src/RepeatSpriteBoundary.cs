/*
 * Tiles a sprite over the area set by the object's scale: Awake checks the pivot is top-right,
 * copies a template holding the same sprite into a grid stepping left and down from the object's
 * position, then hides the original. The pivot is read from the offset of a BoxCollider2D that
 * stays on the object as a trigger.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class RepeatSpriteBoundary : MonoBehaviour
{
	public float gridX;
	public float gridY;
	SpriteRenderer sprite;
	void Awake()
	{
		var gameHeight = transform.localScale.y;
		var gameWidth = transform.localScale.x;
		sprite = GetComponent<SpriteRenderer>();
		var alignment = SpritePivotAlignment.GetSpriteAlignment(gameObject);
		if(!alignment.Equals(SpriteAlignment.TopRight))
		{
			Debug.LogError("You forgot change the sprite pivot to Top Right.");
		}
		
		// Dividing by the scale gives one tile's unscaled size; scale (3,2) with bounds (3,2)
		// gives tiles of (1,1).
		Vector2 size = new Vector2(sprite.bounds.size.x/transform.localScale.x,sprite.bounds.size.y/transform.localScale.y);
		Vector3 scale = Vector3.one;
		
		GameObject backup = new GameObject();
		SpriteRenderer bRend = backup.AddComponent<SpriteRenderer>();
		
		backup.transform.position = transform.position;
		bRend.sprite = sprite.sprite;
		// Growing the area by a fifth makes the grid overshoot: width 3.6 with tile width 1 runs i
		// from 0 to 3, four columns.
		gameWidth += gameWidth / 5;
		gameHeight +=  gameHeight / 5;
		for(var j = 0; j * size.y < gameHeight; j++)
		{
			for(var i = 0; i * size.x < gameWidth; i++)
			{
				GameObject blDuplicate = Instantiate(backup);
				blDuplicate.transform.position = transform.position - new Vector3(size.x * i, size.y * j, 0);
				blDuplicate.transform.localScale = scale;
				// Setting the parent keeps the world scale of one, so each copy shows at natural
				// size.
				blDuplicate.transform.parent = transform;
			}
		}
		Destroy(backup);
		sprite.enabled = false;
	}
}

public static class SpritePivotAlignment
{
	public static SpriteAlignment GetSpriteAlignment(GameObject SpriteObject)
	{
		BoxCollider2D currentCollider =  SpriteObject.AddComponent<BoxCollider2D>();
		float x = currentCollider.offset.x;
		float y = currentCollider.offset.y;
		
		currentCollider.isTrigger = true;
		
		// An auto-sized collider is centred on the sprite, so negative x and y offsets mean the
		// sprite lies left of and below its pivot.
		if(x > 0 && y < 0)
		{
			return SpriteAlignment.TopLeft;
		}
		if(x < 0 && y < 0)
		{
			return SpriteAlignment.TopRight;
		}
		if(x == 0 && y < 0)
		{
			return SpriteAlignment.TopCenter;
		}
		if(x > 0 && y == 0)
		{
			return SpriteAlignment.LeftCenter;
		}
		if(x < 0 && y == 0)
		{
			return SpriteAlignment.RightCenter;
		}
		if(x > 0 && y > 0)
		{
			return SpriteAlignment.BottomLeft;
		}
		if(x < 0 && y > 0)
		{
			return SpriteAlignment.BottomRight;
		}
		if(x == 0 && y > 0)
		{
			return SpriteAlignment.BottomCenter;
		}
		if(x == 0 && y == 0)
		{
			return SpriteAlignment.Center;
		}
		return SpriteAlignment.Custom;
		
	}
}
