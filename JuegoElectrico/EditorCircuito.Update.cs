/*
 * Runs one frame of the track editor. It first settles an open message window; failing that, it
 * advances a multi-frame save sequence; failing that, it handles input for the current editing
 * mode, or for the pause menu when paused. Finally it keeps the background music in step with the
 * music volume. The save sequence is a step number in pasoGuardado, moved forward at most one step
 * per frame through the storage device selector, the on-screen keyboard, opening the storage
 * container and writing an XML file, and set to -1 when it ends or aborts. Editing state such as
 * circuito, piezaActual, elementos and baldosasSuelo is shared by all modes, and the sorted lists
 * and world matrices derived from them are rebuilt whenever those collections change.
 */
using DatosCircuito;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace JuegoElectrico
{
    internal partial class EditorCircuito : Microsoft.Xna.Framework.DrawableGameComponent
    {
        /// <summary>
        /// The branches form a strict priority chain, so only one of them handles input in a frame:
        /// an open message window first, then save steps 1 to 7, then normal editing when not
        /// paused, and the pause menu last. Music handling and base.Update run after whichever
        /// branch was taken.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // While a window is open nothing else in the editor reacts, which also holds the save
            // sequence at its current step until the window is answered.
            if (ventanaMensaje != null)
            {
                // A result of 0 means no answer yet; this code treats 1 as the first button (yes
                // or accept) and 2 as the second.
                int result = ventanaMensaje.LeerRespuesta();

                // Step 7 with a window open means the question shown when the chosen file name
                // already exists. Yes deletes the old file and leaves the step at 7, so once the
                // window is cleared below, step 7 finds no file on the next frame and writes the
                // new one. No abandons the save and releases the container.
                if (pasoGuardado == 7)
                {
                    if (result == 1)
                    {
                        try
                        {
                            JuegoActual.Args.circuitos.DeleteFile(nombreCircuito);
                        }
                        catch
                        {
                            // A failed delete replaces the question with an error window, disposes
                            // the container and clears its reference, and ends the sequence.
                            ventanaMensaje = new VentanaMensaje(Contenedor, Traductor.ObtenerTexto(Cadena.ErrorAlGuardarCircuito), Traductor.ObtenerTexto(Cadena.Aceptar), "");
                            JuegoActual.Args.circuitos.Dispose();
                            JuegoActual.Args.circuitos = null;
                            pasoGuardado = -1;
                            result = 0; // la respuesta ya se atendió: el mensaje de error queda a la vista
                        }
                    }
                    else if (result == 2)
                    {
                        // No keeps the existing file: the sequence ends and the container is
                        // released, and the window itself is closed by the block below.
                        pasoGuardado = -1;
                        JuegoActual.Args.circuitos.Dispose();
                    }
                }

                // Any answer closes the window at the end of this block, and the Codigo given when
                // the window was created decides what the answer does. Codigo 1 belongs to the
                // close-the-circuit question and Codigo 2 to the leave-editor question.
                if (result >= 1)
                {
                    if (ventanaMensaje.Codigo == 1)
                    {
                        if (result == 1)
                        {
                            // Yes accepts the closed loop and switches to reviewing pieces with
                            // piezaActual on the first piece; indicePiezaRevisada keeps whatever
                            // value it last had.
                            modo = ModoEditor.RevisarPista;
                            piezaActual = circuito[0];
                        }
                        else
                        {
                            // Any other answer takes the closing piece back off the end of
                            // circuito into piezaActual, so the player keeps editing with the loop
                            // still open.
                            piezaActual = circuito[circuito.Count - 1];
                            circuito.RemoveAt(circuito.Count - 1);
                        }
                    }
                    else if (ventanaMensaje.Codigo == 2)
                    {
                        // Only the first button leaves the editor; the second just closes the
                        // window, and the pause menu shows again because enPausa is still set from
                        // choosing that option.
                        if (result == 1) JuegoActual.Estado = EstadosPrincipales.SalirEditor;
                    }

                    // With the window cleared, the next frame falls through to the save step or to
                    // editing again.
                    ventanaMensaje = null;
                }
            }
            else if (pasoGuardado == 1)
            {
                // Step 1 waits until the system guide is hidden before starting the asynchronous
                // device selector.
                if (!Guide.IsVisible)
                {
                    // The IAsyncResult is kept in resultadoAsincrono and polled on later frames
                    // instead of blocking the game loop.
                    resultadoAsincrono = StorageDevice.BeginShowSelector(null, null);
                    pasoGuardado = 2;
                }
            }
            else if (pasoGuardado == 2)
            {
                if (resultadoAsincrono.IsCompleted)
                {
                    // The chosen device is stored on JuegoActual so other code can reach it; a
                    // null or disconnected device ends the save with no message.
                    JuegoActual.DispositivoCircuitos = StorageDevice.EndShowSelector(resultadoAsincrono);

                    if (JuegoActual.DispositivoCircuitos != null && JuegoActual.DispositivoCircuitos.IsConnected)
                        pasoGuardado = 3;
                    else
                    {
                        JuegoActual.DispositivoCircuitos = null;
                        pasoGuardado = -1;
                    }

                    // Clearing the handle marks that no asynchronous call is pending; later steps
                    // create their own.
                    resultadoAsincrono = null;
                }
            }
            else if (pasoGuardado == 3 && !Guide.IsVisible)
            {
                // Step 3 runs only once the guide is hidden. The keyboard opens for the first
                // player's pad with the current nombreCircuito as default text, so a rejected name
                // is offered again for correction.
                resultadoAsincrono = Guide.BeginShowKeyboardInput(EntradaMando.EstadosJug[0].Mando, Traductor.ObtenerTexto(Cadena.GuardarCircuito), Traductor.ObtenerTexto(Cadena.EscribeNombreCircuito), nombreCircuito, null, null);
                pasoGuardado = 4;
            }
            else if (pasoGuardado == 4)
            {
                if (resultadoAsincrono.IsCompleted)
                {
                    // EndShowKeyboardInput returns null when the player cancels the keyboard, and
                    // the save then ends.
                    string name = Guide.EndShowKeyboardInput(resultadoAsincrono);

                    if (name == null)
                        pasoGuardado = -1;
                    else if (name.Length <= 0 || name.Length > 20 || !Regex.IsMatch(name, "^[a-zA-Z0-9]*$"))
                    {
                        // An empty name, a name over 20 characters, or one with anything other
                        // than ASCII letters and digits sends the sequence back to step 3, so the
                        // keyboard reopens once the error window is dismissed. For example "Pista
                        // 1" fails the pattern because of the space, while "Pista1" passes.
                        pasoGuardado = 3;

                        // Length is tested first, so an over-long name gets its specific message
                        // even if it also has invalid characters.
                        if (name.Length > 20)
                            ventanaMensaje = new VentanaMensaje(Contenedor, Traductor.ObtenerTexto(Cadena.NombreDemasiadoLargo), Traductor.ObtenerTexto(Cadena.Aceptar), "");
                        else
                            ventanaMensaje = new VentanaMensaje(Contenedor, Traductor.ObtenerTexto(Cadena.NombreNoValido), Traductor.ObtenerTexto(Cadena.Aceptar), "");
                    }
                    else
                    {
                        // A valid name is kept in nombreCircuito, which becomes both the default
                        // text for the next save and the file name written in step 7.
                        pasoGuardado = 5;
                        nombreCircuito = name;
                    }

                    resultadoAsincrono = null;

                    // This device check runs after every keyboard outcome. If the device has been
                    // removed, the save error replaces any earlier result, including a
                    // rejected-name window, and the sequence ends.
                    if (!JuegoActual.DispositivoCircuitos.IsConnected)
                    {
                        pasoGuardado = -1;
                        ventanaMensaje = new VentanaMensaje(Contenedor, Traductor.ObtenerTexto(Cadena.ErrorAlGuardarCircuito), Traductor.ObtenerTexto(Cadena.Aceptar), "");
                    }
                }
            }
            else if (pasoGuardado == 5)
            {
                // Step 5 starts opening the container named by
                // JuegoActual.NombreContenedorCircuitos; with no connected device the step does
                // nothing and stays at 5.
                if (JuegoActual.DispositivoCircuitos != null && JuegoActual.DispositivoCircuitos.IsConnected)
                {
                    try
                    {
                        resultadoAsincrono = JuegoActual.DispositivoCircuitos.BeginOpenContainer(JuegoActual.NombreContenedorCircuitos, null, null);
                        pasoGuardado = 6;
                    }
                    catch
                    {
                        // If starting the open throws, any container still held in Args.circuitos
                        // is disposed before the error is shown and the sequence ends.
                        if (JuegoActual.Args.circuitos != null) JuegoActual.Args.circuitos.Dispose();
                        ventanaMensaje = new VentanaMensaje(Contenedor, Traductor.ObtenerTexto(Cadena.ErrorAlGuardarCircuito), Traductor.ObtenerTexto(Cadena.Aceptar), "");
                        pasoGuardado = -1;
                    }
                }
            }
            else if (pasoGuardado == 6)
            {
                // Step 6 polls the open request and stores the container in
                // JuegoActual.Args.circuitos, where step 7 and the overwrite answer at the top of
                // Update use it.
                if (resultadoAsincrono.IsCompleted)
                {
                    try
                    {
                        JuegoActual.Args.circuitos = JuegoActual.DispositivoCircuitos.EndOpenContainer(resultadoAsincrono);
                        pasoGuardado = 7;
                    }
                    catch
                    {
                        if (JuegoActual.Args.circuitos != null) JuegoActual.Args.circuitos.Dispose();
                        ventanaMensaje = new VentanaMensaje(Contenedor, Traductor.ObtenerTexto(Cadena.ErrorAlGuardarCircuito), Traductor.ObtenerTexto(Cadena.Aceptar), "");
                        pasoGuardado = -1;
                    }

                    // A null container also ends the save with the error window.
                    if (JuegoActual.Args.circuitos == null)
                    {
                        ventanaMensaje = new VentanaMensaje(Contenedor, Traductor.ObtenerTexto(Cadena.ErrorAlGuardarCircuito), Traductor.ObtenerTexto(Cadena.Aceptar), "");
                        pasoGuardado = -1;
                    }
                }
            }
            else if (pasoGuardado == 7)
            {
                try
                {
                    // Step 7 first checks for an existing file of that name. If there is one, it
                    // shows a yes/no question and stays at step 7, and the answer is handled at
                    // the top of Update.
                    if (JuegoActual.Args.circuitos.FileExists(nombreCircuito))
                    {
                        ventanaMensaje = new VentanaMensaje(Contenedor, Traductor.ObtenerTexto(Cadena.CircuitoYaExiste), Traductor.ObtenerTexto(Cadena.Si), Traductor.ObtenerTexto(Cadena.No));
                    }
                    else
                    {
                        // stream starts null so the inner catch can tell whether CreateFile got
                        // far enough to need closing.
                        Stream stream = null;

                        try
                        {
                            stream = JuegoActual.Args.circuitos.CreateFile(nombreCircuito);
                            // The saved document holds three parts: the track pieces in placement
                            // order (Cables), the decoration elements (E) and the floor tile array
                            // (Ma).
                            XmlSerializer serializer = new XmlSerializer(typeof(CircuitoGuardado));
                            CircuitoGuardado data = new CircuitoGuardado();
                            data.Cables = circuito;
                            // Elements are copied into a new list and sorted with
                            // CompararProfundidad, so the file stores them in that order while the
                            // editor's own elementos list keeps its order.
                            List<Elementos> elements = new List<Elementos>();
                            elements.AddRange(elementos);
                            elements.Sort(CompararProfundidad);
                            data.E = elements;
                            data.Ma = baldosasSuelo;
                            serializer.Serialize(stream, data);
                            // The stream is closed before the container is disposed. Every way out
                            // of step 7 except the overwrite question releases the container,
                            // either here or in one of the catch blocks.
                            stream.Close();
                            JuegoActual.Args.circuitos.Dispose();
                            ventanaMensaje = new VentanaMensaje(Contenedor, Traductor.ObtenerTexto(Cadena.CircuitoGuardadoAviso), Traductor.ObtenerTexto(Cadena.Aceptar), "");
                        }
                        catch
                        {
                            if (stream != null) stream.Close();
                            JuegoActual.Args.circuitos.Dispose();
                            ventanaMensaje = new VentanaMensaje(Contenedor, Traductor.ObtenerTexto(Cadena.ErrorAlGuardarCircuito), Traductor.ObtenerTexto(Cadena.Aceptar), "");
                        }

                        // Both success and a write failure end the sequence; only the file-exists
                        // path above leaves the step at 7.
                        pasoGuardado = -1;
                    }
                }
                catch
                {
                    // Reached when FileExists itself throws; the container is released and the
                    // error is shown.
                    JuegoActual.Args.circuitos.Dispose();
                    ventanaMensaje = new VentanaMensaje(Contenedor, Traductor.ObtenerTexto(Cadena.ErrorAlGuardarCircuito), Traductor.ObtenerTexto(Cadena.Aceptar), "");
                    pasoGuardado = -1;
                }
            }
            else if (!enPausa)
            {
                // The catalog screens have their own navigation, so pause, help, camera panning
                // and the free-camera toggle are read only outside them.
                if (modo != ModoEditor.CatalogoDecorado && modo != ModoEditor.CatalogoSuelo)
                {
                    if (EntradaMando.RecienPresionado(Keys.Escape) || EntradaMando.RecienPresionado(Jugador.Uno, Buttons.Start))
                    {
                        // This branch runs only while not paused, so the toggle always turns pause
                        // on, and the menu cursor restarts at the first option. The rest of this
                        // frame's mode input still runs.
                        enPausa = !enPausa;
                        opcionPausa = 0;
                    }

                    if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.Back))
                        mostrarAyuda = !mostrarAyuda;

                    // The right stick pans the camera, and its position is then clamped between
                    // the given minimum and maximum corners.
                    camara.Desplazar(EntradaMando.StickDerecho(Jugador.Uno), gameTime);
                    camara.LimitarPosicion(new Vector2(-90, -30), new Vector2(90, 100));

                    // While camaraLibre is set, each mode's automatic camera follow at the end of
                    // its block is skipped.
                    if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.RightStick))
                        camaraLibre = !camaraLibre;
                }

                // Track drawing edits piezaActual, the piece in hand, and appends it to circuito
                // with A. hayMeta and crucesImpares count the piece in hand as well as the placed
                // pieces, so every change to its type updates them.
                if (modo == ModoEditor.TrazarPista)
                {
                    // Only before the first piece is placed can the start position and heading be
                    // chosen; after that, each new piece starts where the previous one ends.
                    if (circuito.Count == 0)
                    {
                        // Moves are in steps of 10, and the checks stop Z at -50 and 50 and X at
                        // -90 and 90. For example, from Z = -40 one Up press gives -50, and a
                        // further press is refused because -50 > -50 is false.
                        if ((EntradaMando.PresionadoRepetido(Keys.Up) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.LeftThumbstickUp)) && piezaActual.Posicion.Z > -50)
                            piezaActual.Posicion.Z -= 10;

                        if ((EntradaMando.PresionadoRepetido(Keys.Down) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.LeftThumbstickDown)) && piezaActual.Posicion.Z < 50)
                            piezaActual.Posicion.Z += 10;

                        if ((EntradaMando.PresionadoRepetido(Keys.Left) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.LeftThumbstickLeft)) && piezaActual.Posicion.X > -90)
                            piezaActual.Posicion.X -= 10;

                        if ((EntradaMando.PresionadoRepetido(Keys.Right) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.LeftThumbstickRight)) && piezaActual.Posicion.X < 90)
                            piezaActual.Posicion.X += 10;

                        // The bumpers turn the start piece a quarter turn, and the next block
                        // wraps the heading into 0 to 359; for example 0 - 90 = -90 becomes 270.
                        if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.RightShoulder))
                            piezaActual.Angulo -= 90;
                        else if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.LeftShoulder))
                            piezaActual.Angulo += 90;

                        if (piezaActual.Angulo >= 360)
                        {
                            piezaActual.Angulo -= 360;
                        }
                        else if (piezaActual.Angulo < 0)
                        {
                            piezaActual.Angulo += 360;
                        }
                    }

                    // The right trigger moves the piece one step along the sequence 90, 45,
                    // straight, -45, -90 toward -90; -90 itself matches no case and stays put. A
                    // crossing or finish line counts as straight here, so its flag is released
                    // before it becomes a -45 curve.
                    if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.RightTrigger))
                    {
                        if (piezaActual.Tipo == TipoPista.Recta || piezaActual.Tipo == TipoPista.Cruce || piezaActual.Tipo == TipoPista.Meta)
                        {
                            if (piezaActual.Tipo == TipoPista.Meta) hayMeta = false;
                            if (piezaActual.Tipo == TipoPista.Cruce) crucesImpares = !crucesImpares;
                            piezaActual.Tipo = TipoPista.Curva;
                            piezaActual.AnguloCurva = -45;
                        }
                        else if (piezaActual.Tipo == TipoPista.Curva)
                        {
                            switch (piezaActual.AnguloCurva)
                            {
                                case 90:
                                    piezaActual.AnguloCurva = 45;
                                    break;
                                case 45:
                                    piezaActual.Tipo = TipoPista.Recta;
                                    piezaActual.AnguloCurva = 0;
                                    break;
                                case -45:
                                    piezaActual.AnguloCurva = -90;
                                    break;
                            }
                        }

                        ComprobarColisionPieza();
                    }

                    // This mirrors the right trigger toward 90: straight becomes 45, 45 becomes
                    // 90, -90 becomes -45 and -45 becomes straight, while 90 stays put.
                    if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.LeftTrigger))
                    {
                        if (piezaActual.Tipo == TipoPista.Recta || piezaActual.Tipo == TipoPista.Cruce || piezaActual.Tipo == TipoPista.Meta)
                        {
                            if (piezaActual.Tipo == TipoPista.Meta) hayMeta = false;
                            if (piezaActual.Tipo == TipoPista.Cruce) crucesImpares = !crucesImpares;
                            piezaActual.Tipo = TipoPista.Curva;
                            piezaActual.AnguloCurva = 45;
                        }
                        else if (piezaActual.Tipo == TipoPista.Curva)
                        {
                            switch (piezaActual.AnguloCurva)
                            {
                                case -45:
                                    piezaActual.Tipo = TipoPista.Recta;
                                    piezaActual.AnguloCurva = 0;
                                    break;
                                case 45:
                                    piezaActual.AnguloCurva = 90;
                                    break;
                                case -90:
                                    piezaActual.AnguloCurva = -45;
                                    break;
                            }
                        }

                        ComprobarColisionPieza();
                    }

                    // X cycles a straight piece through crossing, then finish line (only if none
                    // exists yet), then back to straight; crossing and finish pieces are set to
                    // length 10. crucesImpares flips each time a crossing appears or disappears,
                    // and hayMeta allows at most one finish line. Curves are left unchanged.
                    if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.X))
                    {
                        if (piezaActual.Tipo == TipoPista.Recta)
                        {
                            piezaActual.Tipo = TipoPista.Cruce;
                            piezaActual.Longitud = 10;
                            crucesImpares = !crucesImpares;
                        }
                        else if (piezaActual.Tipo == TipoPista.Cruce)
                        {
                            crucesImpares = !crucesImpares;

                            if (!hayMeta)
                            {
                                piezaActual.Tipo = TipoPista.Meta;
                                piezaActual.Longitud = 10;
                                hayMeta = true;
                            }
                            else piezaActual.Tipo = TipoPista.Recta;
                        }
                        else if (piezaActual.Tipo == TipoPista.Meta)
                        {
                            hayMeta = false;
                            piezaActual.Tipo = TipoPista.Recta;
                        }

                        ComprobarColisionPieza();
                    }

                    // Y trims a straight piece so that its far end lands on the next grid line
                    // behind its start, along the axis it travels. A start already on a line gets
                    // a full length of 10.
                    if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.Y) && piezaActual.Tipo == TipoPista.Recta)
                    {
                        if (piezaActual.Angulo == 0 || piezaActual.Angulo == 360)
                        {
                            // Heading 0 travels toward -Z (see the placement code below), so the
                            // target is the nearest multiple of 10 strictly below Z. The cast
                            // truncates toward zero, hence the correction: Z = 23 gives 20 and
                            // length 3; Z = -7 gives 0, which is not below -7, so -10 and length
                            // 3; Z = 20 gives 20, lowered to 10, length 10.
                            int gridZ = (int)(piezaActual.Posicion.Z / 10);
                            gridZ *= 10;
                            if (gridZ >= piezaActual.Posicion.Z) gridZ -= 10;
                            piezaActual.Longitud = piezaActual.Posicion.Z - gridZ;
                        }
                        else if (piezaActual.Angulo == 180 || piezaActual.Angulo == -180)
                        {
                            // Heading 180 travels toward +Z, so this takes the nearest multiple of
                            // 10 strictly above Z; for example Z = 23 gives 20, raised to 30, so
                            // the length is 7.
                            int gridZ = (int)(piezaActual.Posicion.Z / 10);
                            gridZ *= 10;
                            if (gridZ <= piezaActual.Posicion.Z) gridZ += 10;
                            piezaActual.Longitud = gridZ - piezaActual.Posicion.Z;
                        }
                        else if (piezaActual.Angulo == 90 || piezaActual.Angulo == -270)
                        {
                            // Heading 90 travels toward -X and is measured like heading 0, on the
                            // X axis; -270 is the same direction.
                            int gridX = (int)(piezaActual.Posicion.X / 10);
                            gridX *= 10;
                            if (gridX >= piezaActual.Posicion.X) gridX -= 10;
                            piezaActual.Longitud = piezaActual.Posicion.X - gridX;
                        }
                        else if (piezaActual.Angulo == -90 || piezaActual.Angulo == 270)
                        {
                            // Heading 270 travels toward +X and is measured like heading 180, on
                            // the X axis.
                            int gridX = (int)(piezaActual.Posicion.X / 10);
                            gridX *= 10;
                            if (gridX <= piezaActual.Posicion.X) gridX += 10;
                            piezaActual.Longitud = gridX - piezaActual.Posicion.X;
                        }
                        else if (piezaActual.Angulo == 45)
                        {
                            // Diagonal pieces measure against a grid line shifted by the constant
                            // term, which evaluates to about -2.071. The axis depends on whether
                            // the circuit's first piece runs along Z (heading 0 or 180) or along
                            // X, so circuito must hold at least one piece. The axis distance d
                            // becomes a diagonal length of d * sqrt(2).
                            if (circuito[0].Angulo == 0 || circuito[0].Angulo == 180)
                            {
                                // Worked example: X = 13 truncates to 10 and shifts to about
                                // 7.929, which is below 13, so d is about 5.071 and Longitud is
                                // about 7.17.
                                float gridLine = (int)(piezaActual.Posicion.X / 10);
                                gridLine *= 10;
                                gridLine += (float)(-Math.Sin(45d * (Math.PI / 180d)) * 5 - -Math.Sin(45d * (Math.PI / 180d)) * 2.0711f);
                                if (gridLine >= piezaActual.Posicion.X) gridLine -= 10;
                                piezaActual.Longitud = (float)Math.Sqrt(2 * Math.Pow((piezaActual.Posicion.X - gridLine), 2));
                            }
                            else
                            {
                                // Same measurement along Z, used when the first piece runs along
                                // X.
                                float gridLine = (int)(piezaActual.Posicion.Z / 10);
                                gridLine *= 10;
                                gridLine += (float)(-Math.Sin(45d * (Math.PI / 180d)) * 5 - -Math.Sin(45d * (Math.PI / 180d)) * 2.0711f);
                                if (gridLine >= piezaActual.Posicion.Z) gridLine -= 10;
                                piezaActual.Longitud = (float)Math.Sqrt(2 * Math.Pow((piezaActual.Posicion.Z - gridLine), 2));
                            }
                        }
                        else if (piezaActual.Angulo == 135)
                        {
                            // Heading 135 uses the same lower grid line on X as heading 45. On Z
                            // it looks for the line above instead, with the offset subtracted, so
                            // the line sits about 2.071 past the multiple of 10.
                            if (circuito[0].Angulo == 0 || circuito[0].Angulo == 180)
                            {
                                float gridLine = (int)(piezaActual.Posicion.X / 10);
                                gridLine *= 10;
                                gridLine += (float)(-Math.Sin(45d * (Math.PI / 180d)) * 5 - -Math.Sin(45d * (Math.PI / 180d)) * 2.0711f);
                                if (gridLine >= piezaActual.Posicion.X) gridLine -= 10;
                                piezaActual.Longitud = (float)Math.Sqrt(2 * Math.Pow((piezaActual.Posicion.X - gridLine), 2));
                            }
                            else
                            {
                                float gridLine = (int)(piezaActual.Posicion.Z / 10);
                                gridLine *= 10;
                                gridLine -= (float)(-Math.Sin(45d * (Math.PI / 180d)) * 5 - -Math.Sin(45d * (Math.PI / 180d)) * 2.0711f);
                                if (gridLine <= piezaActual.Posicion.Z) gridLine += 10;
                                piezaActual.Longitud = (float)Math.Sqrt(2 * Math.Pow((gridLine - piezaActual.Posicion.Z), 2));
                            }
                        }
                        else if (piezaActual.Angulo == 225)
                        {
                            // Heading 225 looks for the grid line above on both axes, with the
                            // offset subtracted.
                            if (circuito[0].Angulo == 0 || circuito[0].Angulo == 180)
                            {
                                float gridLine = (int)(piezaActual.Posicion.X / 10);
                                gridLine *= 10;
                                gridLine -= (float)(-Math.Sin(45d * (Math.PI / 180d)) * 5 - -Math.Sin(45d * (Math.PI / 180d)) * 2.0711f);
                                if (gridLine <= piezaActual.Posicion.X) gridLine += 10;
                                piezaActual.Longitud = (float)Math.Sqrt(2 * Math.Pow((gridLine - piezaActual.Posicion.X), 2));
                            }
                            else
                            {
                                float gridLine = (int)(piezaActual.Posicion.Z / 10);
                                gridLine *= 10;
                                gridLine -= (float)(-Math.Sin(45d * (Math.PI / 180d)) * 5 - -Math.Sin(45d * (Math.PI / 180d)) * 2.0711f);
                                if (gridLine <= piezaActual.Posicion.Z) gridLine += 10;
                                piezaActual.Longitud = (float)Math.Sqrt(2 * Math.Pow((gridLine - piezaActual.Posicion.Z), 2));
                            }
                        }
                        else if (piezaActual.Angulo == 315)
                        {
                            // Heading 315 looks for the line above on X and the line below on Z.
                            if (circuito[0].Angulo == 0 || circuito[0].Angulo == 180)
                            {
                                float gridLine = (int)(piezaActual.Posicion.X / 10);
                                gridLine *= 10;
                                gridLine -= (float)(-Math.Sin(45d * (Math.PI / 180d)) * 5 - -Math.Sin(45d * (Math.PI / 180d)) * 2.0711f);
                                if (gridLine <= piezaActual.Posicion.X) gridLine += 10;
                                piezaActual.Longitud = (float)Math.Sqrt(2 * Math.Pow((gridLine - piezaActual.Posicion.X), 2));
                            }
                            else
                            {
                                float gridLine = (int)(piezaActual.Posicion.Z / 10);
                                gridLine *= 10;
                                gridLine += (float)(-Math.Sin(45d * (Math.PI / 180d)) * 5 - -Math.Sin(45d * (Math.PI / 180d)) * 2.0711f);
                                if (gridLine >= piezaActual.Posicion.Z) gridLine -= 10;
                                piezaActual.Longitud = (float)Math.Sqrt(2 * Math.Pow((piezaActual.Posicion.Z - gridLine), 2));
                            }
                        }

                        // A result of 0.01 or less becomes a full 10. Diagonal results can exceed
                        // 10 (d = 8 gives about 11.3), so they are capped at 10.
                        if (piezaActual.Longitud <= 0.01) piezaActual.Longitud = 10;
                        if (piezaActual.Longitud > 10) piezaActual.Longitud = 10;

                        ComprobarColisionPieza();
                    }

                    // D-pad left and right shorten or lengthen a straight piece by 1, keeping it
                    // within 1 to 10; other piece types ignore these buttons.
                    if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.DPadLeft))
                    {
                        if (piezaActual.Tipo == TipoPista.Recta)
                        {
                            piezaActual.Longitud--;
                            if (piezaActual.Longitud < 1) piezaActual.Longitud = 1;
                            ComprobarColisionPieza();
                        }
                    }

                    if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.DPadRight))
                    {
                        if (piezaActual.Tipo == TipoPista.Recta)
                        {
                            piezaActual.Longitud++;
                            if (piezaActual.Longitud > 10) piezaActual.Longitud = 10;
                            ComprobarColisionPieza();
                        }
                    }

                    // A places the piece only inside X -100..100 and Z -60..60 and only while
                    // piezaChoca is false; any other A press plays the error cue instead.
                    if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.A) && piezaActual.Posicion.Z >= -60 && piezaActual.Posicion.Z <= 60 && piezaActual.Posicion.X >= -100 && piezaActual.Posicion.X <= 100 && !piezaChoca)
                    {
                        PiezaPista segment = piezaActual;

                        // Two straights in a row whose lengths add up to 10 or less are merged.
                        // The previous straight is taken off the end and lengthened, keeping its
                        // start and heading, so the track ends where the two pieces would have.
                        // For example, 4 followed by 5 becomes one piece of 9, while 6 and 5 stay
                        // separate.
                        if (circuito.Count > 0 && segment.Tipo == TipoPista.Recta && circuito[circuito.Count - 1].Tipo == TipoPista.Recta && segment.Longitud + circuito[circuito.Count - 1].Longitud <= 10)
                        {
                            segment = circuito[circuito.Count - 1];
                            segment.Longitud += piezaActual.Longitud;
                            circuito.RemoveAt(circuito.Count - 1);
                            // A merge leaves circuito's count unchanged, so a blank entry is added
                            // to circuitoOrdenado to make the two counts differ and trigger the
                            // rebuild below, which picks up the new length.
                            circuitoOrdenado.Add(new PiezaPista());
                        }

                        circuito.Add(segment);
                        Audio.SoundBank.PlayCue("ColocarPista3");

                        // While the loop is open, the next piece in hand is a straight that starts
                        // at the start of the piece just placed and takes its heading; the code
                        // below then moves it to that piece's end.
                        if (!circuitoCerrado)
                        {
                            piezaActual = new PiezaPista(TipoPista.Recta, segment.Angulo, segment.Posicion);

                            // A heading a points along (-sin a, -cos a) in X and Z, so heading 0
                            // moves toward -Z and heading 90 toward -X. A 90 degree curve turns
                            // the heading by 90 and ends 10 units along the new heading; for
                            // example, from heading 0 the next piece starts 10 units toward -X
                            // with heading 90. A 45 degree curve turns by 45 and ends 5 units
                            // along the new heading plus 2.0711 units along heading + 90. Negative
                            // curves mirror this.
                            if (segment.Tipo == TipoPista.Curva)
                            {
                                if (segment.AnguloCurva == 90)
                                {
                                    piezaActual.Angulo += 90;
                                    piezaActual.Posicion.X -= (float)Math.Sin(MathHelper.ToRadians(piezaActual.Angulo)) * 10;
                                    piezaActual.Posicion.Z -= (float)Math.Cos(MathHelper.ToRadians(piezaActual.Angulo)) * 10;
                                }
                                else if (segment.AnguloCurva == 45)
                                {
                                    piezaActual.Angulo += 45;
                                    piezaActual.Posicion.X -= (float)Math.Sin(MathHelper.ToRadians(piezaActual.Angulo)) * 5;
                                    piezaActual.Posicion.Z -= (float)Math.Cos(MathHelper.ToRadians(piezaActual.Angulo)) * 5;
                                    piezaActual.Posicion.X -= (float)Math.Sin(MathHelper.ToRadians(piezaActual.Angulo + 90)) * 2.0711f;
                                    piezaActual.Posicion.Z -= (float)Math.Cos(MathHelper.ToRadians(piezaActual.Angulo + 90)) * 2.0711f;
                                }
                                else if (segment.AnguloCurva == -90)
                                {
                                    piezaActual.Angulo -= 90;
                                    piezaActual.Posicion.X -= (float)Math.Sin(MathHelper.ToRadians(piezaActual.Angulo)) * 10;
                                    piezaActual.Posicion.Z -= (float)Math.Cos(MathHelper.ToRadians(piezaActual.Angulo)) * 10;
                                }
                                else
                                {
                                    piezaActual.Angulo -= 45;
                                    piezaActual.Posicion.X -= (float)Math.Sin(MathHelper.ToRadians(piezaActual.Angulo)) * 5;
                                    piezaActual.Posicion.Z -= (float)Math.Cos(MathHelper.ToRadians(piezaActual.Angulo)) * 5;
                                    piezaActual.Posicion.X -= (float)Math.Sin(MathHelper.ToRadians(piezaActual.Angulo - 90)) * 2.0711f;
                                    piezaActual.Posicion.Z -= (float)Math.Cos(MathHelper.ToRadians(piezaActual.Angulo - 90)) * 2.0711f;
                                }

                                // Wraps the turned heading back into 0 to 359; for example 315 +
                                // 90 = 405 becomes 45.
                                if (piezaActual.Angulo >= 360)
                                {
                                    piezaActual.Angulo -= 360;
                                }
                                else if (piezaActual.Angulo < 0)
                                {
                                    piezaActual.Angulo += 360;
                                }
                            }
                            else
                            {
                                // A straight advances by its own length, which after a merge is
                                // the combined length measured from the earlier start.
                                piezaActual.Posicion.X -= (float)Math.Sin(MathHelper.ToRadians(piezaActual.Angulo)) * segment.Longitud;
                                piezaActual.Posicion.Z -= (float)Math.Cos(MathHelper.ToRadians(piezaActual.Angulo)) * segment.Longitud;
                            }

                            ComprobarColisionPieza();
                        }
                        else
                        {
                            // When the placed piece closes the loop, HayDosRectasCompletas decides
                            // whether closing is offered. If it is, a yes/no window with Codigo 1
                            // opens, and its answer is handled at the top of Update.
                            if (HayDosRectasCompletas())
                            {
                                ventanaMensaje = new VentanaMensaje(Contenedor, Traductor.ObtenerTexto(Cadena.PreguntaCerrarCircuito), Traductor.ObtenerTexto(Cadena.Si), Traductor.ObtenerTexto(Cadena.No), 1);
                            }
                            else
                            {
                                ventanaMensaje = new VentanaMensaje(Contenedor, Traductor.ObtenerTexto(Cadena.FaltanRectasParaCerrar), Traductor.ObtenerTexto(Cadena.Aceptar), "");
                                // Closing is refused: the piece just placed goes back into
                                // piezaActual so the player can change it.
                                piezaActual = circuito[circuito.Count - 1];
                                circuito.RemoveAt(circuito.Count - 1);
                            }
                        }

                        // circuitoOrdenado and mundoPiezasOrdenadas are derived from circuito: a
                        // copy sorted with CompararPiezas, and one world matrix per sorted piece
                        // at the same index. They are rebuilt only when the counts of circuito and
                        // circuitoOrdenado differ.
                        if (circuito.Count != circuitoOrdenado.Count)
                        {
                            circuitoOrdenado = new List<PiezaPista>();
                            circuitoOrdenado.AddRange(circuito);
                            circuitoOrdenado.Sort(CompararPiezas);

                            mundoPiezasOrdenadas = new Matrix[circuitoOrdenado.Count];
                            for (int j = 0; j < circuitoOrdenado.Count; j++)
                                mundoPiezasOrdenadas[j] = circuitoOrdenado[j].MatrizMundo();
                        }
                    }
                    else if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.A))
                        Audio.SoundBank.PlayCue("ErrorColocar01");

                    // B undoes the last placement. The piece in hand is discarded, so its finish
                    // or crossing flag is released first, and the last placed piece becomes the
                    // new piece in hand with its flags still counted. A merged straight comes back
                    // whole, not split into the parts it was built from. The closed and collision
                    // states are cleared and the derived lists are rebuilt.
                    if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.B) && circuito.Count > 0)
                    {
                        if (piezaActual.Tipo == TipoPista.Meta) hayMeta = false;
                        else if (piezaActual.Tipo == TipoPista.Cruce) crucesImpares = !crucesImpares;
                        piezaActual = circuito[circuito.Count - 1];
                        circuito.RemoveAt(circuito.Count - 1);
                        circuitoCerrado = false;
                        piezaChoca = false;
                        Audio.SoundBank.PlayCue("QuitarPista");
                        circuitoOrdenado = new List<PiezaPista>();
                        circuitoOrdenado.AddRange(circuito);
                        circuitoOrdenado.Sort(CompararPiezas);
                        mundoPiezasOrdenadas = new Matrix[circuitoOrdenado.Count];

                        for (int j = 0; j < circuitoOrdenado.Count; j++)
                            mundoPiezasOrdenadas[j] = circuitoOrdenado[j].MatrizMundo();
                    }

                    // With the right stick idle and the camera not free, the camera is drawn
                    // toward a point 40 units toward +Z from the piece in hand.
                    if (EntradaMando.StickDerecho(Jugador.Uno).X == 0 && EntradaMando.StickDerecho(Jugador.Uno).Y == 0 && !camaraLibre)
                    {
                        camara.AcercarA(piezaActual.Posicion + new Vector3(0, 0, 40), 0.6f, gameTime);
                    }
                }
                else if (modo == ModoEditor.RevisarPista)
                {
                    // Review mode steps through the placed pieces with wrap-around, A forward and
                    // B back. With 12 pieces, A from index 11 returns to 0 and B from 0 goes to
                    // 11.
                    if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.A))
                    {
                        indicePiezaRevisada++;
                        if (indicePiezaRevisada == circuito.Count) indicePiezaRevisada = 0;
                        piezaActual = circuito[indicePiezaRevisada];
                    }
                    else if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.B))
                    {
                        indicePiezaRevisada--;
                        if (indicePiezaRevisada == -1) indicePiezaRevisada = circuito.Count - 1;
                        piezaActual = circuito[indicePiezaRevisada];
                    }
                    else if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.Y))
                    {
                        // Y moves on to decoration; pressing Y repeatedly goes from review to
                        // decoration to floor and back to review.
                        modo = ModoEditor.Decorado;
                    }
                    else if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.X))
                    {
                        // In review only full-length (10) straights can become crossings, since
                        // length is not changed here. The crossing, finish and straight cycle and
                        // its flags otherwise match drawing mode.
                        if (piezaActual.Tipo == TipoPista.Recta && piezaActual.Longitud == 10)
                        {
                            piezaActual.Tipo = TipoPista.Cruce;
                            crucesImpares = !crucesImpares;
                        }
                        else if (piezaActual.Tipo == TipoPista.Cruce)
                        {
                            crucesImpares = !crucesImpares;

                            if (!hayMeta)
                            {
                                piezaActual.Tipo = TipoPista.Meta;
                                hayMeta = true;
                            }
                            else piezaActual.Tipo = TipoPista.Recta;
                        }
                        else if (piezaActual.Tipo == TipoPista.Meta)
                        {
                            hayMeta = false;
                            piezaActual.Tipo = TipoPista.Recta;
                        }
                    }

                    if (EntradaMando.StickDerecho(Jugador.Uno).X == 0 && EntradaMando.StickDerecho(Jugador.Uno).Y == 0 && !camaraLibre)
                    {
                        camara.AcercarA(piezaActual.Posicion + new Vector3(0, 0, 40), 0.6f, gameTime);
                    }
                }
                else if (modo == ModoEditor.Decorado)
                {
                    // With an element held, the left stick moves it at 10 units per second per
                    // unit of stick, and the triggers turn it in radians per second scaled by how
                    // far each is pulled, so speed does not depend on frame rate.
                    if (elementoSeleccionado != null)
                    {
                        // Element already selected

                        elementoSeleccionado.posicion.X += EntradaMando.StickIzquierdo(Jugador.Uno).X * (float)gameTime.ElapsedGameTime.TotalSeconds * 10;
                        elementoSeleccionado.posicion.Z -= EntradaMando.StickIzquierdo(Jugador.Uno).Y * (float)gameTime.ElapsedGameTime.TotalSeconds * 10;
                        elementoSeleccionado.angulo -= EntradaMando.GatilloDerecho(Jugador.Uno) * (float)gameTime.ElapsedGameTime.TotalSeconds;
                        elementoSeleccionado.angulo += EntradaMando.GatilloIzquierdo(Jugador.Uno) * (float)gameTime.ElapsedGameTime.TotalSeconds;

                        // The right bumper snaps the angle to the next multiple of 45 degrees
                        // below it, and the left bumper to the next one above. The angle is first
                        // brought into 0 to 360 (C# % keeps the sign, so -30 becomes 330), then
                        // nudged by 0.0001 so that an angle already on a step moves a full step.
                        // With the right bumper 90 becomes 45 and 0 becomes 315; with the left
                        // bumper 90 becomes 135.
                        if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.RightShoulder))
                        {
                            float degrees = MathHelper.ToDegrees(elementoSeleccionado.angulo) % 360;
                            if (degrees < 0) degrees += 360;
                            degrees -= 0.0001f;

                            if (degrees <= 0) elementoSeleccionado.angulo = MathHelper.ToRadians(315);
                            else if (degrees <= 45) elementoSeleccionado.angulo = MathHelper.ToRadians(0);
                            else if (degrees <= 90) elementoSeleccionado.angulo = MathHelper.ToRadians(45);
                            else if (degrees <= 135) elementoSeleccionado.angulo = MathHelper.ToRadians(90);
                            else if (degrees <= 180) elementoSeleccionado.angulo = MathHelper.ToRadians(135);
                            else if (degrees <= 225) elementoSeleccionado.angulo = MathHelper.ToRadians(180);
                            else if (degrees <= 270) elementoSeleccionado.angulo = MathHelper.ToRadians(225);
                            else if (degrees <= 315) elementoSeleccionado.angulo = MathHelper.ToRadians(270);
                            else if (degrees <= 360) elementoSeleccionado.angulo = MathHelper.ToRadians(315);
                        }
                        else if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.LeftShoulder))
                        {
                            float degrees = MathHelper.ToDegrees(elementoSeleccionado.angulo) % 360;
                            if (degrees < 0) degrees += 360;
                            degrees += 0.0001f;

                            if (degrees < 45) elementoSeleccionado.angulo = MathHelper.ToRadians(45);
                            else if (degrees < 90) elementoSeleccionado.angulo = MathHelper.ToRadians(90);
                            else if (degrees < 135) elementoSeleccionado.angulo = MathHelper.ToRadians(135);
                            else if (degrees < 180) elementoSeleccionado.angulo = MathHelper.ToRadians(180);
                            else if (degrees < 225) elementoSeleccionado.angulo = MathHelper.ToRadians(225);
                            else if (degrees < 270) elementoSeleccionado.angulo = MathHelper.ToRadians(270);
                            else if (degrees < 315) elementoSeleccionado.angulo = MathHelper.ToRadians(315);
                            else if (degrees < 360) elementoSeleccionado.angulo = MathHelper.ToRadians(0);
                        }

                        // The held element is kept inside X -100..100 and Z -60..60, the same area
                        // the cursor uses.
                        if (elementoSeleccionado.posicion.X < -100) elementoSeleccionado.posicion.X = -100;
                        if (elementoSeleccionado.posicion.X > 100) elementoSeleccionado.posicion.X = 100;
                        if (elementoSeleccionado.posicion.Z < -60) elementoSeleccionado.posicion.Z = -60;
                        if (elementoSeleccionado.posicion.Z > 60) elementoSeleccionado.posicion.Z = 60;
                    }
                    else
                    {
                        // (No hay ningún elemento seleccionado)

                        posicionCursor.X += EntradaMando.StickIzquierdo(Jugador.Uno).X * (float)gameTime.ElapsedGameTime.TotalSeconds * 30;
                        posicionCursor.Z -= EntradaMando.StickIzquierdo(Jugador.Uno).Y * (float)gameTime.ElapsedGameTime.TotalSeconds * 30;

                        // The free cursor moves at 30 units per second per unit of stick, three
                        // times a held element's speed, and is kept in the same area.
                        if (posicionCursor.X < -100) posicionCursor.X = -100;
                        if (posicionCursor.X > 100) posicionCursor.X = 100;
                        if (posicionCursor.Z < -60) posicionCursor.Z = -60;
                        if (posicionCursor.Z > 60) posicionCursor.Z = 60;
                    }

                    // A with an element held stamps a copy. The held element is added to elementos
                    // and a new one with the same position, angle and type stays in hand, so
                    // repeated presses place duplicates. PuedeColocarElemento or the
                    // MaximoElementos cap can refuse the placement with the error cue.
                    // elementosOrdenados is rebuilt after every change to elementos.
                    if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.A))
                    {
                        if (elementoSeleccionado != null)
                        {
                            // Si hay un elemento seleccionado

                            if (PuedeColocarElemento() && elementos.Count < MaximoElementos)
                            {
                                Elementos placed = elementoSeleccionado;
                                elementos.Add(placed);
                                elementoSeleccionado = new Elementos();
                                elementoSeleccionado.posicion = placed.posicion;
                                elementoSeleccionado.angulo = placed.angulo;
                                elementoSeleccionado.tipo = placed.tipo;
                                Audio.SoundBank.PlayCue("ColocarElemento2");
                                elementosOrdenados = new List<Elementos>();
                                elementosOrdenados.AddRange(elementos);
                                elementosOrdenados.Sort(CompararProfundidad);
                            }
                            else Audio.SoundBank.PlayCue("ErrorColocar01");
                        }
                        else
                        {
                            // Si no hay ningún elemento seleccionado

                            int index = ElementoBajoCursor();

                            // A with nothing held picks up the element under the cursor, if there
                            // is one. It leaves elementos and becomes the held element, so it is
                            // stored again only when placed with A.
                            if (index >= 0)
                            {
                                elementoSeleccionado = elementos[index];
                                elementos.RemoveAt(index);
                                elementosOrdenados = new List<Elementos>();
                                elementosOrdenados.AddRange(elementos);
                                elementosOrdenados.Sort(CompararProfundidad);
                            }
                        }
                    }
                    else if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.B))
                    {
                        // B with an element held drops it without placing it, and the cursor takes
                        // its position. A picked-up element was already removed from elementos, so
                        // dropping it this way deletes it.
                        if (elementoSeleccionado != null)
                        {
                            // Si hay un elemento seleccionado

                            posicionCursor = elementoSeleccionado.posicion;
                            elementoSeleccionado = null;
                        }
                        else
                        {
                            // Si no hay ningún elemento seleccionado

                            int index = ElementoBajoCursor();

                            // B with nothing held deletes the element under the cursor.
                            if (index >= 0)
                            {
                                elementos.RemoveAt(index);
                                elementosOrdenados = new List<Elementos>();
                                elementosOrdenados.AddRange(elementos);
                                elementosOrdenados.Sort(CompararProfundidad);
                                Audio.SoundBank.PlayCue("QuitarPista");
                            }
                        }
                    }
                    else if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.X))
                    {
                        // X opens the decoration catalog on the held element's type, or on the
                        // first entry when nothing is held.
                        modo = ModoEditor.CatalogoDecorado;
                        if (elementoSeleccionado != null) indiceCatalogo = elementoSeleccionado.tipo;
                        else indiceCatalogo = 0;
                    }
                    else if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.Y))
                    {
                        // Y goes to floor painting. The held element stays in hand, the cursor
                        // jumps to it, and it is given the cursor's position when floor mode is
                        // left with Y.
                        modo = ModoEditor.Suelo;
                        if (elementoSeleccionado != null) posicionCursor = elementoSeleccionado.posicion;
                    }

                    // The camera follows the held element if there is one, otherwise the cursor.
                    if (EntradaMando.StickDerecho(Jugador.Uno).X == 0 && EntradaMando.StickDerecho(Jugador.Uno).Y == 0 && !camaraLibre)
                    {
                        if (elementoSeleccionado != null)
                            camara.AcercarA(elementoSeleccionado.posicion + new Vector3(0, 0, 40), 0.6f, gameTime);
                        else
                            camara.AcercarA(posicionCursor + new Vector3(0, 0, 40), 0.6f, gameTime);
                    }
                }
                else if (modo == ModoEditor.CatalogoDecorado)
                {
                    // The decoration catalog is a grid of 32 entries in 4 rows of 8. A accepts
                    // only entries 0 to 31 that the unlock table reports as unlocked.
                    if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.B))
                    {
                        modo = ModoEditor.Decorado;
                    }
                    else if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.A) && indiceCatalogo <= 31 && tablaDesbloqueos.IsItemUnlocked((UnlockableItem)indiceCatalogo))
                    {
                        // A new element starts at the cursor with angle 0; a held element just
                        // changes type and keeps its position and angle.
                        modo = ModoEditor.Decorado;

                        if (elementoSeleccionado == null)
                        {
                            elementoSeleccionado = new Elementos();
                            elementoSeleccionado.posicion = posicionCursor;
                            elementoSeleccionado.angulo = 0;
                            elementoSeleccionado.tipo = indiceCatalogo;
                        }
                        else
                        {
                            elementoSeleccionado.tipo = indiceCatalogo;
                        }
                    }
                    else if (EntradaMando.PresionadoRepetido(Keys.Left) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.DPadLeft) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.LeftThumbstickLeft))
                    {
                        // Left and right wrap inside the current row of 8: from 8, left gives 15;
                        // from 15, right gives 8.
                        if (indiceCatalogo - 1 < (indiceCatalogo / 8) * 8) indiceCatalogo = (indiceCatalogo / 8) * 8 + 7;
                        else indiceCatalogo--;
                    }
                    else if (EntradaMando.PresionadoRepetido(Keys.Right) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.DPadRight) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.LeftThumbstickRight))
                    {
                        if (indiceCatalogo + 1 > (indiceCatalogo / 8) * 8 + 7) indiceCatalogo = (indiceCatalogo / 8) * 8;
                        else indiceCatalogo++;
                    }
                    else if (EntradaMando.PresionadoRepetido(Keys.Down) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.DPadDown) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.LeftThumbstickDown))
                    {
                        // Down and up move a whole row and wrap across the 4 rows: 29 down gives
                        // 37, then 5; 3 up gives -5, then 27.
                        indiceCatalogo += 8;
                        if (indiceCatalogo >= 32) indiceCatalogo -= 32;
                    }
                    else if (EntradaMando.PresionadoRepetido(Keys.Up) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.DPadUp) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.LeftThumbstickUp))
                    {
                        indiceCatalogo -= 8;
                        if (indiceCatalogo < 0) indiceCatalogo += 32;
                    }
                }
                else if (modo == ModoEditor.Suelo)
                {
                    // Floor mode moves the same cursor as decoration, at 30 units per second,
                    // inside the same area.
                    posicionCursor.X += EntradaMando.StickIzquierdo(Jugador.Uno).X * (float)gameTime.ElapsedGameTime.TotalSeconds * 30;
                    posicionCursor.Z -= EntradaMando.StickIzquierdo(Jugador.Uno).Y * (float)gameTime.ElapsedGameTime.TotalSeconds * 30;

                    if (posicionCursor.X < -100) posicionCursor.X = -100;
                    if (posicionCursor.X > 100) posicionCursor.X = 100;
                    if (posicionCursor.Z < -60) posicionCursor.Z = -60;
                    if (posicionCursor.Z > 60) posicionCursor.Z = 60;

                    // celdaCursor is the floor cell under the cursor. baldosasSuelo is stored row
                    // by row with 40 cells per row, so cell X = 3, Y = 2 is entry 2 * 40 + 3 = 83.
                    celdaCursor = GridMath.WorldToCell(posicionCursor);

                    // A and B use Pulsado, so holding them paints or erases every cell the cursor
                    // passes over. The cue plays only when a cell actually changes, not on every
                    // frame.
                    if (EntradaMando.Pulsado(Jugador.Uno, Buttons.A))
                    {
                        if (baldosasSuelo[celdaCursor.Y * 40 + celdaCursor.X] != baldosaSeleccionada)
                        {
                            baldosasSuelo[celdaCursor.Y * 40 + celdaCursor.X] = baldosaSeleccionada;
                            Audio.SoundBank.PlayCue("Suelo01");
                        }
                    }
                    else if (EntradaMando.Pulsado(Jugador.Uno, Buttons.B))
                    {
                        // B sets the cell to 0, the value this code uses for an unpainted cell.
                        if (baldosasSuelo[celdaCursor.Y * 40 + celdaCursor.X] != 0)
                        {
                            baldosasSuelo[celdaCursor.Y * 40 + celdaCursor.X] = 0;
                            Audio.SoundBank.PlayCue("Suelo02");
                        }
                    }
                    else if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.X))
                    {
                        // X opens the floor catalog on the selected tile's material. The catalog
                        // index is the material minus 1, matching the index * 4 + 1 tile chosen
                        // there.
                        modo = ModoEditor.CatalogoSuelo;

                        if (baldosaSeleccionada >= 0)
                            indiceCatalogo = MaterialDeBaldosa(baldosaSeleccionada) - 1;
                        else
                            indiceCatalogo = 0;
                    }
                    else if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.LeftShoulder))
                    {
                        // The bumpers cycle through the tiles of the current material. Stepping
                        // past the material's last tile wraps to PrimeraBaldosaDeMaterial, and
                        // stepping before its first wraps to first + 3, so each material is
                        // treated as four consecutive tile numbers. For a material owning tiles 5
                        // to 8, the left bumper from 8 gives 5 and the right bumper from 5 gives
                        // 8.
                        int material = MaterialDeBaldosa(baldosaSeleccionada);
                        baldosaSeleccionada++;
                        if (material < MaterialDeBaldosa(baldosaSeleccionada))
                        {
                            baldosaSeleccionada = (short)PrimeraBaldosaDeMaterial(material);
                        }
                    }
                    else if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.RightShoulder))
                    {
                        int material = MaterialDeBaldosa(baldosaSeleccionada);
                        baldosaSeleccionada--;
                        if (material > MaterialDeBaldosa(baldosaSeleccionada))
                        {
                            baldosaSeleccionada = (short)(PrimeraBaldosaDeMaterial(material) + 3);
                        }
                    }
                    else if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.Y))
                    {
                        // Y returns to review mode, and a held element is moved to the cursor's
                        // current position.
                        modo = ModoEditor.RevisarPista;
                        if (elementoSeleccionado != null) elementoSeleccionado.posicion = posicionCursor;
                    }

                    if (EntradaMando.StickDerecho(Jugador.Uno).X == 0 && EntradaMando.StickDerecho(Jugador.Uno).Y == 0 && !camaraLibre)
                    {
                        camara.AcercarA(posicionCursor + new Vector3(0, 0, 40), 0.6f, gameTime);
                    }
                }
                else if (modo == ModoEditor.CatalogoSuelo)
                {
                    // B returns to floor mode, where B erases for as long as it is held through
                    // Pulsado; IgnoraHastaSoltar is applied to B at this switch.
                    if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.B))
                    {
                        modo = ModoEditor.Suelo;
                        EntradaMando.IgnoraHastaSoltar(Jugador.Uno, Buttons.B);
                    }
                    else if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.A) && indiceCatalogo < modelosMaterialSuelo.Length && tablaDesbloqueos.IsPieceUnlocked(indiceCatalogo))
                    {
                        // A picks an unlocked material within modelosMaterialSuelo and selects its
                        // first tile, index * 4 + 1, so entry 2 gives tile 9. IgnoraHastaSoltar is
                        // applied to A, which floor mode reads with Pulsado for painting.
                        modo = ModoEditor.Suelo;
                        baldosaSeleccionada = (short)(indiceCatalogo * 4 + 1);
                        EntradaMando.IgnoraHastaSoltar(Jugador.Uno, Buttons.A);
                    }
                    else if (EntradaMando.PresionadoRepetido(Keys.Left) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.DPadLeft) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.LeftThumbstickLeft))
                    {
                        // Navigation works as in the decoration catalog, with rows of 8 wrapping
                        // in place and 4 rows wrapping vertically. Entries at or past
                        // modelosMaterialSuelo.Length can be highlighted but not chosen.
                        if (indiceCatalogo - 1 < (indiceCatalogo / 8) * 8) indiceCatalogo = (indiceCatalogo / 8) * 8 + 7;
                        else indiceCatalogo--;
                    }
                    else if (EntradaMando.PresionadoRepetido(Keys.Right) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.DPadRight) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.LeftThumbstickRight))
                    {
                        if (indiceCatalogo + 1 > (indiceCatalogo / 8) * 8 + 7) indiceCatalogo = (indiceCatalogo / 8) * 8;
                        else indiceCatalogo++;
                    }
                    else if (EntradaMando.PresionadoRepetido(Keys.Down) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.DPadDown) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.LeftThumbstickDown))
                    {
                        indiceCatalogo += 8;
                        if (indiceCatalogo >= 32) indiceCatalogo -= 32;
                    }
                    else if (EntradaMando.PresionadoRepetido(Keys.Up) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.DPadUp) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.LeftThumbstickUp))
                    {
                        indiceCatalogo -= 8;
                        if (indiceCatalogo < 0) indiceCatalogo += 32;
                    }
                }
            }
            else
            {
                // In the pause menu, A or Enter picks the highlighted option, and
                // IgnoraHastaSoltar is applied to A before the option takes effect.
                if (EntradaMando.RecienPresionado(Keys.Enter) || EntradaMando.RecienPresionado(Jugador.Uno, Buttons.A))
                {
                    EntradaMando.IgnoraHastaSoltar(Jugador.Uno, Buttons.A);

                    if (opcionPausa == 0)
                        enPausa = false;
                    else if (opcionPausa == 1)
                    {
                        // Saving needs a closed circuit, crucesImpares set, a finish line and a
                        // mode other than track drawing; setting pasoGuardado to 1 starts the save
                        // sequence on the next frame. enPausa stays set, so the pause menu shows
                        // again once the sequence ends.
                        if (circuitoCerrado && crucesImpares && hayMeta && modo != ModoEditor.TrazarPista)
                        {
                            pasoGuardado = 1;
                        }
                        else if (!circuitoCerrado)
                            ventanaMensaje = new VentanaMensaje(Contenedor, Traductor.ObtenerTexto(Cadena.CircuitoNoCerrado), Traductor.ObtenerTexto(Cadena.Aceptar), "");
                        else if (!hayMeta)
                            ventanaMensaje = new VentanaMensaje(Contenedor, Traductor.ObtenerTexto(Cadena.CircuitoSinMeta), Traductor.ObtenerTexto(Cadena.Aceptar), "");
                        else
                            ventanaMensaje = new VentanaMensaje(Contenedor, Traductor.ObtenerTexto(Cadena.CrucesDebenSerImpares), Traductor.ObtenerTexto(Cadena.Aceptar), "");
                    }
                    else
                        ventanaMensaje = new VentanaMensaje(Contenedor, Traductor.ObtenerTexto(Cadena.PreguntaSalirEditor), Traductor.ObtenerTexto(Cadena.Salir), Traductor.ObtenerTexto(Cadena.Volver), 2);
                }
                else if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.Start) || EntradaMando.RecienPresionado(Jugador.Uno, Buttons.B))
                {
                    // Start or B closes the menu, with IgnoraHastaSoltar applied to B, which
                    // drawing mode uses for undo.
                    EntradaMando.IgnoraHastaSoltar(Jugador.Uno, Buttons.B);
                    enPausa = !enPausa;
                }
                else if (EntradaMando.PresionadoRepetido(Keys.Up) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.DPadUp) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.LeftThumbstickUp))
                {
                    opcionPausa--;
                    Audio.SoundBank.PlayCue("MenuMover");
                }
                else if (EntradaMando.PresionadoRepetido(Keys.Down) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.DPadDown) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.LeftThumbstickDown))
                {
                    opcionPausa++;
                    Audio.SoundBank.PlayCue("MenuMover");
                }

                // The three options wrap: up from 0 gives 2, and down from 2 gives 0.
                if (opcionPausa < 0) opcionPausa = 2;
                else if (opcionPausa > 2) opcionPausa = 0;
            }

            // A new music cue is fetched and played when the current one has stopped, or when
            // there is none and the music volume is above zero. && binds tighter than ||, so the
            // first test reads as "exists and stopped".
            if (musica != null && musica.IsStopped || (musica == null && Audio.MusicVolume > 0))
            {
                musica = Audio.SoundBank.GetCue("Musica07-V2");
                musica.Play();
            }

            // At music volume 0 the cue is stopped and dropped, so raising the volume later makes
            // the check above create a fresh one.
            if (musica != null && Audio.MusicVolume == 0)
            {
                musica.Stop(AudioStopOptions.AsAuthored);
                musica = null;
            }

            // base.Update runs last on every frame, whichever branch handled input.
            base.Update(gameTime);
        }
    }
}
