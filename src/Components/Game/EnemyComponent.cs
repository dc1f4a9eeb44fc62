/*
 * Game-context enemy data: one of five enemy kinds plus its theme configuration.
 */
using Entitas;

public sealed class EnemyComponent : IComponent {

    public enum EnemyType {
        Normal,
        Cow,
        MegaAlien,
        Satellite,
        Robot
    }

    public EnemyComponent.EnemyType Type;
    public Theme.Config.Enemy EnemyThemeConfig;
}
