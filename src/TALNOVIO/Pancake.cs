/*
 * Expanding ring effect. Init sets the duration, start and end sizes, colour, position, and
 * whether to fade and self-destroy. Run, called after Init, finds the "sprite" and "mask" children
 * and starts a coroutine. Each frame the coroutine maps elapsed time to 0..1 and scales the sprite
 * and the mask between the two sizes along their own curves. It can also set the sprite's alpha
 * from the fade curve.
 */
using UnityEngine;
using System.Collections;

namespace TALNOVIO 
{
    public class Pancake : MonoBehaviour {

        public AnimationCurve curve_main;
        public AnimationCurve curve_mask;
        public AnimationCurve curve_fade;

        public Color color;

        public float dt = 1f;

        /// <summary>
        /// When true, the object destroys itself after the loop; fade_to_end makes alpha follow
        /// curve_fade.
        /// </summary>
        public bool remove_after_end = false;

        public bool fade_to_end = true;

        public float sizeStart = 1.5f;

        public float sizeEnd = 4f;

        float dt_current=0f;
        private SpriteRenderer spriteRenderer;
        private GameObject mask;

        float scale_start
        {
            get
            {
                // Divides the size by the sprite's pixel width and multiplies by 100; for example,
                // sizeStart 0.5 with a 200-pixel-wide sprite gives 0.5 / 200 * 100 = 0.25.
                return sizeStart / spriteRenderer.sprite.textureRect.width * 100f;
            }
        }
            
        float scale_end
        {
            get
            {
                return sizeEnd / spriteRenderer.sprite.textureRect.width * 100f;
            }
        }

        public void Init(float dt, float sizeStart, float sizeEnd, Color color, Vector2 pos,bool remove_after_end,bool fade_to_end)
        {
            this.dt = dt;
            this.color = color;
            this.remove_after_end = remove_after_end;
            this.sizeStart = sizeStart;
            this.sizeEnd = sizeEnd;
            this.fade_to_end = fade_to_end;
            this.transform.position = pos;
        }

        /// <summary>
        /// Keeps the remove_after_end and fade_to_end that the prefab sets.
        /// </summary>
        public void Init(float dt, float sizeStart, float sizeEnd, Color color, Vector2 pos)
        {
            Init(dt, sizeStart, sizeEnd, color, pos, remove_after_end, fade_to_end);
        }

        public void Run()
        {
            mask = transform.Find("mask").gameObject;

            dt_current = 0f;
            spriteRenderer = transform.Find("sprite").GetComponent<SpriteRenderer>();
            spriteRenderer.color = color;

            StartCoroutine(_Loop());
        }

        IEnumerator _Loop()
        {
            float k = 0f;
            while (k < 1f)
            {
                // Clamping makes the last pass use exactly k = 1, so both sprite and mask end at
                // sizeEnd before the loop exits.
                k = Mathf.Clamp01(dt_current / dt);

                // main 
                float k_curve_main = curve_main.Evaluate(k);
                float cur_scale_main = scale_start + (scale_end - scale_start) * k_curve_main;
                spriteRenderer.transform.localScale = new Vector3(1f, 1f, 0f) * cur_scale_main;

                // mask
                float k_curve_mask = curve_mask.Evaluate(k);
                float cur_scale_mask = scale_start + (scale_end - scale_start) * k_curve_mask;
                mask.transform.localScale = new Vector3(1f, 1f, 0f) * cur_scale_mask;

                // fade
                if (fade_to_end)
                {
                    // Only alpha changes; the RGB that Run set from color is kept.
                    Color c = spriteRenderer.color;
                    c.a = curve_fade.Evaluate(k);
                    spriteRenderer.color = c;
                }

                // Time advances after drawing, so the first frame shows the start size.
                dt_current += Time.deltaTime;
                yield return null;
            }

            dt_current = 0f;

            if (remove_after_end)
            {
                Destroy(gameObject);
            }

            yield return new WaitForSeconds(0f);
        }

        // Use this for initialization
        void Start() {
        
        }
    
        // Update is called once per frame
        void Update() {
    
        }
    }
}
