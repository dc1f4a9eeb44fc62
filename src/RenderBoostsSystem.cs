/*
 * At initialization, this finds the GameObject tagged "Boosts". Each frame, once a state exists,
 * it shows that object only in Game state; without a state the object is left as it was.
 */
using Entitas;
using UnityEngine;

public class RenderBoostsSystem : IInitializeSystem, IExecuteSystem
{
    private readonly StateContext _stateCtx;
    private GameObject _boostsGameObject;

    public RenderBoostsSystem(Contexts ctx)
    {
        _stateCtx = ctx.state;
    }

    public void Initialize()
    {
        _boostsGameObject = GameObject.FindGameObjectWithTag("Boosts");
    }

    public void Execute()
    {
        if (_stateCtx.hasState)
        {
            _boostsGameObject.SetActive(_stateCtx.state.GameState == StateComponent.State.Game);
        }
    }
}
