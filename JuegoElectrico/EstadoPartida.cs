namespace JuegoElectrico
{
    enum EstadoPartida { Inicio, CuentaAtras, Carrera, Final };
}
