/*
 * Instantiates windows and role cards under a given transform, and swaps an Image's sprite for one
 * loaded by numbering.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DAL {

    public class WindowDAL {

        public GameObject CreateWindow(string numbering, Transform canvas) {
            Vector2 position = Vector2.zero;
            GameObject window = GenerateCommon.Generate(numbering, position, canvas);
            RectTransform rectTransform = window.transform.GetComponent<RectTransform>();
            // Zero offsets put every edge of the window on its anchors, so with stretch anchors it
            // fills the canvas.
            rectTransform.offsetMin = Vector2.zero;
            rectTransform.offsetMax = Vector2.zero;
            return window;
        }

        public void ChangeImage(Image image, string numbering) {
            // The numbering is converted to sprite form before AssetManager loads it.
            numbering = Numbering.Analyze.Conversion(numbering, Numbering.NumberingType.Sprite);
            Sprite sprite = Singleton<AssetManager>.Instance.LoadAsset<Sprite>(numbering);
            image.sprite = sprite;
        }

        public GameObject CreateRoleCard(string numbering, Transform connect) {
            Vector2 position = Vector2.zero;
            return GenerateCommon.Generate(numbering, position, connect);
        }
    }
}
