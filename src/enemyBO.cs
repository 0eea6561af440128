using UnityEngine;

/// <summary>
/// Holds an enemy's type and health values; the setters store them as given, without any clamping.
/// </summary>
public class EnemyBO : MonoBehaviour {

    ///<summary>
    ///Type Reflects to which Enemy it actually Belongs
    ///</summary>
    public Constant.EnemyType type;
    
    /// <summary>
    /// set it to bullet layer to 
    /// </summary>
    public LayerMask enemyLayer;

    /// <summary>
    /// Enemy type.
    /// </summary>
    string enemyType;

	/// <summary>
	/// The maximum helath of enemy.
	/// </summary>
	int enemyMaxHealth;
	
	/// <summary>
	/// The enemy current health.
	/// </summary>
	int enemyCurrentHealth;
	
	/// <summary>
	/// The enemy delta health.
	/// </summary>
	int enemyDeltaHealth;

    /// <summary>
    /// The enemy unlock level.
    /// </summary>
    int enemyUnlockLevel;

	
	void OnEnable()
	{
	}
	
	public int  getEnemyCurrentHealth()
	{
		return enemyCurrentHealth;
	}
	
	public void setEnemyCurrentHealth(int currHealth)
	{
		// Not limited by max health, so callers set max first and then current.
		enemyCurrentHealth = currHealth;
	}
	
	public string getEnemyType()
	{
		return enemyType;
	}
	
	public void setEnemyType(string eType)
	{
		enemyType = eType;
	}
	
	public int getEnemyMaxHealth()
	{
		return enemyMaxHealth;
	}
	
	public void setEnemyMaxHealth(int maxHealth)
	{
		enemyMaxHealth =maxHealth;
	}
}
