/*
 * Instantiates effect prefabs, and places value-display prefabs under the menu at the screen spot
 * matching a world position.
 */
using UnityEngine;

namespace DAL {

    public class SpecialEffectDAL {

        public GameObject CreateSpecialEffect(string numbering, Vector2 pos, Transform parent) {
            numbering = Numbering.Analyze.Conversion(numbering, Numbering.NumberingType.Prefab);
            return GenerateCommon.Generate(numbering, pos, parent);
        }

        public GameObject CreateValueDisplay(ValueDisplayType valueDisplayType, Vector3 pos) {
            string numbering = string.Format("DT_Prefab_UI_{0}ValueDisplay", valueDisplayType);
            Transform menu = Singleton<MenuManager>.Instance.transform;
            Vector2 menuSize = (menu as RectTransform).sizeDelta;
            Vector3 viewportPoint = Camera.main.WorldToViewportPoint(pos);
            // Viewport coordinates run from 0 to 1, so subtracting 0.5 measures from the centre;
            // viewport (0.75, 0.5) on a 1920×1080 menu gives (480, 0).
            Vector2 offset = new Vector2(viewportPoint.x - 0.5f, viewportPoint.y - 0.5f);
            Vector2 displayPosition = new Vector2(offset.x * menuSize.x, offset.y * menuSize.y);
            return GenerateCommon.Generate(numbering, displayPosition, menu);
        }
    }
}
