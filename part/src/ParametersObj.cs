/*
 * Plain container of tuning defaults that Parameters serializes to and from XML, each public field
 * becoming an element of the same name.
 */
using System.Xml.Serialization;

public class ParametersObj
{
    /// <summary>
    /// XmlSerializer needs this public parameterless constructor to create instances when loading.
    /// </summary>
    public ParametersObj() { }

    public float MAX_DISC_SPEED = 200;
    public float ACCELERATION = 100;
    public float BULLET_SPEED = 250;
    public float DISC_RADIUS = 25;
    public float TARGET_RADIUS = 15;
    public float TARGET_MAX_RADIUS = 30;
    public float BULLET_RADIUS = 5;
    public float ARENA_WIDTH = 600;
    public float ARENA_HEIGHT = 600;
    public float ELASTIC = 0.5f;
    public int INITIAL_HEALTH= 10;
    public float COOL_DOWN=1;
    public float MIN_TARGET_SPEED = 50;
    public float MAX_TARGET_SPEED = 300;
}
