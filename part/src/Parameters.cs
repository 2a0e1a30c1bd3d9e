/*
 * Holds the game's tuning values in one shared ParametersObj and exposes each as a read-only
 * static property. Until LoadParameters runs, the properties return ParametersObj's field
 * defaults. Loading replaces the whole object from parameters.xml in the working directory, and
 * SaveParameters writes the current object back to that same file. Both use XmlSerializer, so XML
 * element names must match ParametersObj's public field names.
 */
using System.IO;
using System.Xml.Serialization;

public static class Parameters
{
    /// <summary>
    /// Starts from the field defaults so the properties work before any load; LoadParameters swaps
    /// in a new object rather than editing this one.
    /// </summary>
    private static ParametersObj parameters = new ParametersObj();
    public static float MAX_DISC_SPEED { get { return parameters.MAX_DISC_SPEED; } }
    public static float ACCELERATION { get { return parameters.ACCELERATION; } }
    public static float BULLET_SPEED { get { return parameters.BULLET_SPEED; } }
    public static float DISC_RADIUS { get { return parameters.DISC_RADIUS; } }
    public static float TARGET_RADIUS { get { return parameters.TARGET_RADIUS; } }
    public static float TARGET_MAX_RADIUS { get { return parameters.TARGET_MAX_RADIUS; } }
    public static float BULLET_RADIUS { get { return parameters.BULLET_RADIUS; } }
    public static float ARENA_WIDTH { get { return parameters.ARENA_WIDTH; } }
    public static float ARENA_HEIGHT { get { return parameters.ARENA_HEIGHT; } }
    public static float ELASTIC { get { return parameters.ELASTIC; } }
    public static int INITIAL_HEALTH { get { return parameters.INITIAL_HEALTH; } }
    public static float COOL_DOWN { get { return parameters.COOL_DOWN; } }
    public static float MIN_TARGET_SPEED { get { return parameters.MIN_TARGET_SPEED; } }
    public static float MAX_TARGET_SPEED { get { return parameters.MAX_TARGET_SPEED; } }

    public static void LoadParameters()
    {
        string XmlFileName = "parameters.xml";
        XmlSerializer xmls = new XmlSerializer(typeof(ParametersObj));
        // Reads the whole file into memory; a missing file or malformed XML throws here or in
        // Deserialize, and the previous parameters stay in place because the assignment never
        // runs.
        StringReader sr = new StringReader(File.ReadAllText(XmlFileName));
        // Elements missing from the XML keep their ParametersObj defaults, since the serializer
        // constructs the object before filling fields.
        parameters = (ParametersObj)xmls.Deserialize(sr);
    }

    //save parameters to xml file
    public static void SaveParameters()
    {
        string XmlFileName = "parameters.xml";
        XmlSerializer xmls = new XmlSerializer(typeof(ParametersObj));
        // Overwrites any existing file; the using block flushes and closes it even if Serialize
        // throws.
        using (System.IO.StreamWriter sw = new System.IO.StreamWriter(XmlFileName))
        {
            xmls.Serialize(sw, parameters);
        }
    }
}
