using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game state: points, level, the upgrades bought and their costs. Each scene holds one, and
/// it reads what the last one saved, since loading a level replaces the scene.
/// </summary>
public class EstadoJuego : MonoBehaviour
{
    public static EstadoJuego estadojuego;

    public int points;
    public int level;
    public int health;
    public int duration;
    public int value;
    public int valueEscopeta;
    public int valueMetra;
    public int valueFire;
    public int cost = 400;
    public int costEscopeta = 500;
    public int costMetra = 1000;
    public int costEarth = 500;
    public int costFire = 600;
    public int costHealth = 500;
    public int upgradeHealth;
    public int upgradePowerEscopeta;
    public int upgradePowerMetra;
    public int upgradePowerEarth;
    public int upgradePowerFire;
    public int upgradePowerHealth;

    private string rutaArchivo;

    void Awake()
    {
        estadojuego = this;
        rutaArchivo = Path.Combine(Application.persistentDataPath, "estadojuego.txt");
        Cargar();
    }

    /// <summary>Writes every field to the save, one "name=value" line each.</summary>
    public void Guardar()
    {
        FieldInfo[] fields = GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        File.WriteAllLines(rutaArchivo, fields.Select(field => field.Name + "=" + field.GetValue(this)));
    }

    /// <summary>Reads the save when there is one; without it the defaults stay.</summary>
    void Cargar()
    {
        if (File.Exists(rutaArchivo))
        {
            foreach (string line in File.ReadAllLines(rutaArchivo))
            {
                string[] pair = line.Split('=');
                GetType().GetField(pair[0])?.SetValue(this, int.Parse(pair[1]));
            }
        }
    }
}
