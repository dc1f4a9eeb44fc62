/*
 * Each frame while a player exists, this shows or hides the lightning boost view, depending on
 * whether the player has a LightningBoost. While shown and not already animating, it plays a
 * sound, starts the view's animation, freezes the player's Rigidbody2D and pauses Curves. Hiding
 * the view removes the freeze and unpauses Curves.
 */
using Entitas;
using Boosts;
using UnityEngine;

public class RenderLightningSystem : IExecuteSystem
{
    private const string LightningTag = "Lightning";

    private readonly GameContext _gameCtx;
    private readonly AudioContext _audioCtx;

    public RenderLightningSystem(Contexts ctx)
    {
        _gameCtx = ctx.game;
        _audioCtx = ctx.audio;
    }

    public void Execute()
    {
        if (_gameCtx.isPlayer)
        {
            // The tagged view and the player's body are looked up every frame, so both must exist
            // whenever the player does.
            LightningBoostView lightningBoostView =
                GameObject.FindGameObjectWithTag(LightningTag).GetComponent<LightningBoostView>();

            Rigidbody2D playerRigidbody = _gameCtx.playerEntity.view.gameObject.GetComponent<Rigidbody2D>();

            if (ShouldShowLightningBoost())
            {
                lightningBoostView.Show();

                if (!lightningBoostView.IsAnimating)
                {
                    AudioEntity audioEntity = _audioCtx.CreateEntity();
                    audioEntity.AddSound("lightning-boost-explosion", false, 1, 1);

                    lightningBoostView.Animate();

                    playerRigidbody.constraints = RigidbodyConstraints2D.FreezeAll;
                    
                    Curves curves = Object.FindObjectOfType<Curves>();
                    curves.ArePaused = true;
                }
            }
            else
            {
                // This branch runs on every frame without a boost, so constraints and curves are
                // reset each such frame, not only once.
                lightningBoostView.Hide();

                playerRigidbody.constraints = RigidbodyConstraints2D.None;

                Curves curves = Object.FindObjectOfType<Curves>();
                curves.ArePaused = false;
            }
        }
    }

    private bool ShouldShowLightningBoost()
    {
        return _gameCtx.playerEntity.hasLightningBoost;
    }
}
