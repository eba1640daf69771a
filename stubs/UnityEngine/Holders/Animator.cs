// Stand-in for Unity's UnityEngine.Animator (plain: holds parameters, readable; no animation playback).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds bool, int, float and trigger parameters in one name space (bools and set triggers as 1, else 0).
    /// Fields: m_ParameterNames, m_ParameterValues (parallel lists).
    /// </summary>
    public class Animator : Behaviour
    {
        [SerializeField] private List<string> m_ParameterNames = new List<string>();
        [SerializeField] private List<float> m_ParameterValues = new List<float>();

        public void SetBool(string name, bool value) => Set(name, value ? 1f : 0f);
        public void SetInteger(string name, int value) => Set(name, value);
        public void SetFloat(string name, float value) => Set(name, value);
        public void SetTrigger(string name) => Set(name, 1f);

        public bool GetBool(string name) => Get(name) != 0f;
        public int GetInteger(string name) => (int)Get(name);
        public float GetFloat(string name) => Get(name);

        /// <summary>Whether SetTrigger was called for the name (nothing consumes triggers here).</summary>
        public bool GetTrigger(string name) => Get(name) != 0f;

        private float Get(string name) => Parameters.Get(m_ParameterNames, m_ParameterValues, name, 0f);

        private void Set(string name, float value) => Parameters.Set(m_ParameterNames, m_ParameterValues, name, value);
    }
}
