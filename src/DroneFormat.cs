/*
 * A drone entry keyed by Numbering, holding a name and a Bullet string.
 */
using System;

[Serializable]
public class DroneFormat : Format
{
    public string Numbering;
    public string Name;
    public string Bullet;
}
