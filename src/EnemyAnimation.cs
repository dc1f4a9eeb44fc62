/*
 * Gives an enemy an idle motion each frame unless its linked game entity is paralyzed: robots bob
 * up and down around their spawn height, and every other type rocks about the z axis.
 */
using Entitas.Unity;
using UnityEngine;

public class EnemyAnimation : MonoBehaviour
{
    private float _spawnPositionY;
    
    private float _max = 0.04f;
    private float _speed = 15f;
    private float _cowMax = 5f;
    private float _cowSpeed = 5f;

    public EnemyComponent.EnemyType Type;
    
    private void Start()
    {
        _spawnPositionY = gameObject.transform.localPosition.y;
    }

    private void Update()
    {
        if (gameObject.GetEntityLink().entity is GameEntity entity 
            && entity.isParalyzeMovement)
        {
            return;
        }
        
        // Offsets come from Time.time and are not accumulated, so enemies of one type move in
        // step: robots by ±0.04 units, the others by ±5 degrees.
        if (Type == EnemyComponent.EnemyType.Robot)
        {
            float offset = Mathf.Sin(Time.time * _speed) * _max;

            transform.localPosition = new Vector3(transform.localPosition.x, _spawnPositionY + offset, transform.localPosition.z);
        }
        else
        {
            float offset = Mathf.Sin(Time.time * _cowSpeed) * _cowMax;
            transform.localRotation = Quaternion.AngleAxis(offset, new Vector3(0f, 0f, 1f));
        }
    }
}
