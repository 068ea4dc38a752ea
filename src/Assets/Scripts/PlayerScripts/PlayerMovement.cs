using UnityEngine.InputSystem;

// Acciones del jugador, la clase que el Input System genera a partir de sus controles
public class PlayerMovement
{
    public PlayerControlsActions PlayerControls { get; } = new PlayerControlsActions();

    public class PlayerControlsActions
    {
        public InputAction Movement { get; } = new InputAction();
        public InputAction Interact { get; } = new InputAction();
        public InputAction Attack { get; } = new InputAction();
        public InputAction Jump { get; } = new InputAction();
    }
}
