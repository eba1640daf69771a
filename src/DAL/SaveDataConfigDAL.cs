/*
 * Writes into the local config assets; the setters save after each change, while ClearLocalData
 * clears both assets and calls no Save itself.
 */
namespace DAL {

    public class SaveDataConfigDAL {

        public void ClearLocalData() {
            LocalDataConfig localData = ReferenceCollector.Instance.Get<LocalDataConfig>("LocalData");
            LocalRoleDataConfig localRoleData = ReferenceCollector.Instance.Get<LocalRoleDataConfig>("LocalRoleData");
            localData.Clear();
            localRoleData.Clear();
        }

        public void SetLocalData(LocalFormat local) {
            LocalDataConfig localData = ReferenceCollector.Instance.Get<LocalDataConfig>("LocalData");
            localData.LocalData = local;
            localData.Save();
        }

        public void SetLocalRoleData(RoleFormat format) {
            LocalRoleDataConfig localRoleData = ReferenceCollector.Instance.Get<LocalRoleDataConfig>("LocalRoleData");
            // Keyed by format.Numbering, so a second save for the same role replaces the first.
            localRoleData.LocalRoleData_Dict[format.Numbering] = format;
            // The list is rebuilt from the dictionary before Save, so both hold the same entries.
            localRoleData.LocalRoleData_List = localRoleData.OnCalibrationList<RoleFormat>(localRoleData.LocalRoleData_Dict);
            localRoleData.Save();
        }
    }
}
