/*
 * Reads game data from config assets that ReferenceCollector returns by fixed name. Lookups by
 * numbering catch any exception, log the numbering with it, and return null or false, so callers
 * must check the result. The probability and local-data reads have no catch, so their failures
 * reach the caller.
 */
using System.Collections.Generic;

using UnityEngine;

namespace DAL {

    public class ReadDataConfigDAL {

        /// <summary>
        /// The config asset and its dictionary are fetched again on every call; nothing is cached
        /// here.
        /// </summary>
        public BrickFormat GetBrickData(string numbering) {
            try {
                return ReferenceCollector.Instance.Get<BrickDataConfig>("BrickData").BrickData_Dict[numbering];
            } catch (System.Exception exception) {
                Debug.Log(string.Format("{0}:{1}", numbering, exception));
                return null;
            }
        }

        /// <summary>
        /// Maps each brick type to its Probability.Value. An empty list gives an empty table, and
        /// two entries of one type make Dictionary.Add throw.
        /// </summary>
        public Dictionary<BricksEnum, float> GetBricksProbability() {
            List<BrickFormat> bricks = ReferenceCollector.Instance.Get<BrickDataConfig>("BrickData").BrickData_List;
            Dictionary<BricksEnum, float> table = new Dictionary<BricksEnum, float>();
            foreach (BrickFormat brick in bricks) {
                float probability = brick.Probability.Value;
                table.Add(brick.Type, probability);
            }
            return table;
        }

        public PlacementFormat GetPlacementData(string numbering) {
            try {
                return ReferenceCollector.Instance.Get<PlacementDataConfig>("PlacementData").PlacementData_Dict[numbering];
            } catch (System.Exception exception) {
                Debug.Log(string.Format("{0}:{1}", numbering, exception));
                return null;
            }
        }

        public DroneFormat GetDroneData(string numbering) {
            try {
                return ReferenceCollector.Instance.Get<DroneDataConfig>("DroneData").DroneData_Dict[numbering];
            } catch (System.Exception exception) {
                Debug.Log(string.Format("{0}:{1}", numbering, exception));
                return null;
            }
        }

        /// <summary>
        /// Same construction as GetBricksProbability, for placements and keyed by PlacementsEnum.
        /// </summary>
        public Dictionary<PlacementsEnum, float> GetPlacementsProbability() {
            List<PlacementFormat> placements = ReferenceCollector.Instance.Get<PlacementDataConfig>("PlacementData").PlacementData_List;
            Dictionary<PlacementsEnum, float> table = new Dictionary<PlacementsEnum, float>();
            foreach (PlacementFormat placement in placements) {
                float probability = placement.Probability.Value;
                table.Add(placement.Type, probability);
            }
            return table;
        }

        public LocalFormat GetLocalData() {
            return ReferenceCollector.Instance.Get<LocalDataConfig>("LocalData").LocalData;
        }

        /// <summary>
        /// A miss adds that role's entry from RoleData to the local table, keeping the other local
        /// entries, and nothing is saved here. A numbering absent from RoleData too still returns
        /// null.
        /// </summary>
        public RoleFormat GetLocalRoleData(string numbering) {
            try {
                LocalRoleDataConfig localRoleData = ReferenceCollector.Instance.Get<LocalRoleDataConfig>("LocalRoleData");
                // An entry already in the local table wins over RoleData, so an entry written
                // through SetLocalRoleData is returned instead of the RoleData one.
                if (!localRoleData.LocalRoleData_Dict.ContainsKey(numbering)) {
                    RoleDataConfig roleData = ReferenceCollector.Instance.Get<RoleDataConfig>("RoleData");
                    localRoleData.LocalRoleData_Dict[numbering] = roleData.RoleData_Dict[numbering];
                }
                // Reached only when the key was already present or has just been added.
                return localRoleData.LocalRoleData_Dict[numbering];
            } catch (System.Exception exception) {
                Debug.Log(string.Format("{0}:{1}", numbering, exception));
                return null;
            }
        }

        /// <summary>
        /// False covers both a missing entry and any exception during the lookup; unlike
        /// GetLocalRoleData, this does not pull from RoleData.
        /// </summary>
        public bool ContainLocalRoleData(string numbering) {
            try {
                return ReferenceCollector.Instance.Get<LocalRoleDataConfig>("LocalRoleData").LocalRoleData_Dict.ContainsKey(numbering);
            } catch (System.Exception exception) {
                Debug.Log(string.Format("{0}:{1}", numbering, exception));
                return false;
            }
        }

        public TalentFormat GetTalentData(string numbering) {
            try {
                return ReferenceCollector.Instance.Get<TalentDataConfig>("TalentData").TalentData_Dict[numbering];
            } catch (System.Exception exception) {
                Debug.Log(string.Format("{0}:{1}", numbering, exception));
                return null;
            }
        }
    }
}
