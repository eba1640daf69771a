/*
 * Instantiates environment prefabs through GenerateCommon.Generate. Most of them are named by a
 * key that Numbering.Analyze.Get builds from a type name and a serial number. Bricks and
 * placements are parented to a floor transform, and cracks to a brick.
 */
using UnityEngine;

namespace DAL {

    public class GameBoardDAL {

        /// <summary>
        /// When the preset for serialNumber yields no object, this retries once with serial 0, so a
        /// missing serial 4 falls back to preset 0. If preset 0 is missing too, that result is
        /// returned and there is no further recursion.
        /// </summary>
        public GameObject CreateGameBoard(int serialNumber) {
            GameObject gameBoard = GenerateCommon.Generate(Numbering.Analyze.Get(Numbering.NumberingType.Prefab, Numbering.NumberingAttribute.Environment, "GameBoardPreset", serialNumber));
            if (!gameBoard && serialNumber != 0) {
                gameBoard = CreateGameBoard(0);
            }
            return gameBoard;
        }

        public GameObject CreateFloor(Vector2 position) {
            Vector3 floorPosition = new Vector3(position.x, position.y);
            return GenerateCommon.Generate("GT_Prefab_Environment_Floor", floorPosition, null);
        }

        public GameObject CreateBrick(BricksEnum bricksEnum, int serialNumber, Vector2Int position, Transform floor) {
            // The enum member's name forms part of the key, so renaming a BricksEnum member
            // changes which prefab is requested.
            string numbering = Numbering.Analyze.Get(Numbering.NumberingType.Prefab, Numbering.NumberingAttribute.Environment, bricksEnum.ToString(), serialNumber);
            Vector3 brickPosition = new Vector3(position.x, position.y);
            return GenerateCommon.Generate(numbering, brickPosition, floor);
        }

        public GameObject CreatePlacement(PlacementsEnum placementsEnum, int serialNumber, Vector2Int position, Transform floor) {
            string numbering = Numbering.Analyze.Get(Numbering.NumberingType.Prefab, Numbering.NumberingAttribute.Environment, placementsEnum.ToString(), serialNumber);
            Vector3 placementPosition = new Vector3(position.x, position.y);
            return GenerateCommon.Generate(numbering, placementPosition, floor);
        }

        public GameObject CreateBrickCrack(int serialNumber, Transform brick) {
            return GenerateCommon.Generate(Numbering.Analyze.Get(Numbering.NumberingType.Prefab, Numbering.NumberingAttribute.Environment, "BrickCrack", serialNumber), Vector2.zero, brick);
        }
    }
}
