// Stand-in for Unity's UnityEngine.Mathf (float and int helpers over System.Math).
using System;

namespace UnityEngine
{
    /// <summary>Math helpers with the int and float overloads the game binds to.</summary>
    public struct Mathf
    {
        public static int Abs(int value) => Math.Abs(value);
        public static float Abs(float value) => Math.Abs(value);
        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Exp(float power) => (float)Math.Exp(power);
        public static float Log(float f) => (float)Math.Log(f);
        public static float Max(float a, float b) => a > b ? a : b;
        public static int Max(int a, int b) => a > b ? a : b;
        public static float Min(float a, float b) => a < b ? a : b;
        public static int Min(int a, int b) => a < b ? a : b;
        public static float Pow(float f, float p) => (float)Math.Pow(f, p);

        /// <summary>Rounds to the nearest integer; a .5 goes to the even one.</summary>
        public static float Round(float f) => (float)Math.Round(f);
    }
}
