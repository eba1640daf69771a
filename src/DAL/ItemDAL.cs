/*
 * Converts a numbering to its prefab form, then instantiates either an item under a role transform
 * or a bullet at a world position with no parent.
 */
using UnityEngine;

namespace DAL {

    public class ItemDAL {

        public GameObject CreateItem(string numbering, Transform role) {
            numbering = Numbering.Analyze.Conversion(numbering, Numbering.NumberingType.Prefab);
            return GenerateCommon.Generate(numbering, Vector2.zero, role);
        }

        public GameObject CreateBullet(string numbering, Vector2 position) {
            numbering = Numbering.Analyze.Conversion(numbering, Numbering.NumberingType.Prefab);
            return GenerateCommon.Generate(numbering, position, null);
        }
    }
}
