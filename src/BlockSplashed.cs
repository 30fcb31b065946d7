/*
 * Prepares a block that splashes can paint: it sets z to 0, tints the sprite with the background
 * colour at half alpha, and adds a SpriteMask cut from the block's own sprite, so only pixels
 * above the 0.1 alpha cutoff reveal masked sprites.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class BlockSplashed : MonoBehaviour
{
    public TypeBlockSplashed type;
    public SpriteRenderer spriteRender = null;

	void Start()
    {
        Vector3 pos = transform.position;
        pos.z = 0;
        transform.position = pos;

        Color bg = FindObjectOfType<ColorContainer>().bg;
         bg.a = 0.5f;
        spriteRender = gameObject.GetComponent<SpriteRenderer>();
        spriteRender.color = bg;

        SpriteMask spm = gameObject.AddComponent<SpriteMask>();
        spm.sprite = spriteRender.sprite;
        spm.alphaCutoff = 0.1f;

        // Static blocks mask sprites on the "splash static" layer with orders 0 to 10; other
        // blocks get a SortingGroup, so their mask only affects sprites inside that group.
        if (type == TypeBlockSplashed.STATIC)
        {
            int idSortLayer = SortingLayer.NameToID("splash static");
            spm.isCustomRangeActive = true;
            spm.frontSortingLayerID = idSortLayer;
            spm.frontSortingOrder = 10;
            spm.backSortingLayerID = idSortLayer;
            spm.backSortingOrder = 0;
        }
        else
        {
            int idSortLayer = SortingLayer.NameToID("objects dynamic");
            SortingGroup newGroup = gameObject.AddComponent<SortingGroup>();
            newGroup.sortingLayerID = idSortLayer;
            newGroup.sortingOrder = 0;
        }
    }

	void Update ()
    {
		
	}
}
