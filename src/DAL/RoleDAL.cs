/*
 * Converts a numbering to prefab form and instantiates that role without a parent at the fixed
 * start point (2.5, -7.258).
 */
using UnityEngine;

namespace DAL {

    public class RoleDAL {

        public GameObject CreateGameRole(string numbering) {
            numbering = Numbering.Analyze.Conversion(numbering, Numbering.NumberingType.Prefab);
            Vector2 startPosition = new Vector2(2.5f, -7.258f);
            return GenerateCommon.Generate(numbering, startPosition, null);
        }
    }
}
