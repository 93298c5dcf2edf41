using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;

using DatosCircuito;

namespace JuegoElectrico
{
    partial class EditorCircuito : DrawableGameComponent
    {
        // Dibujo del editor: sala, pistas, elementos, suelo, cursor, ayuda, menu de pausa y mensajes
        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            GraphicsDevice.BlendState = BlendState.Opaque;
            GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            GraphicsDevice.RasterizerState = RasterizerState.CullNone;
            GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;

            // Estancia
            cargador.Dibujar_Suelo(modeloSuelo, camara);
            foreach (ModelEjem modeloEstancia in new ModelEjem[] { modeloPared, modeloPersiana, modeloBaul, modeloInteriorBaul, modeloEstanteria, modeloEquipoMusica, modeloRodapie, modeloCajaCarton })
                cargador.Dibujar_Pared(modeloEstancia, camara, lucesEstancia, new Vector4(0.5f, 0.5f, 0.5f, 1.0f));

            // Marco de la base
            foreach (ModelEjem modeloMarco in new ModelEjem[] { modeloMarcoFondo, modeloMarcoDelantero, modeloMarcoDerecho, modeloMarcoIzquierdo })
                cargador.Dibujar_Color(modeloMarco, camara, new Vector3(0.35f, 0.25f, 0.15f));

            // Suelo pintado
            for (int celda = 0; celda < baldosasSuelo.Length && celda < 40 * 24; celda++)
                if (baldosasSuelo[celda] > 0)
                    DibujarBaldosa(baldosasSuelo[celda], celda % 40, celda / 40);

            // Pistas colocadas
            for (int indicePieza = 0; mundoPiezasOrdenadas != null && indicePieza < circuitoOrdenado.Count && indicePieza < mundoPiezasOrdenadas.Length; indicePieza++)
            {
                ModelEjem modeloPieza = ModeloDePieza(circuitoOrdenado[indicePieza]);
                modeloPieza.transform = mundoPiezasOrdenadas[indicePieza];
                cargador.Dibujar_Pista2(modeloPieza, camara);

                if (circuitoOrdenado[indicePieza].Tipo == TipoPista.Meta)
                {
                    modeloArcoMeta.transform = mundoPiezasOrdenadas[indicePieza];
                    cargador.Dibujar_Cilindro(modeloArcoMeta, camara, Vector3.One);
                }
            }

            // Pieza que se esta colocando (roja si choca) o la revisada
            if (modo == ModoEditor.TrazarPista || modo == ModoEditor.RevisarPista)
            {
                ModelEjem modeloPieza = ModeloDePieza(piezaActual);
                modeloPieza.transform = piezaActual.MatrizMundo() * Matrix.CreateTranslation(0, 0.05f, 0);
                cargador.Dibujar_Color(modeloPieza, camara, piezaChoca ? new Vector3(1, 0.2f, 0.2f) : new Vector3(0.2f, 1, 0.2f));
            }

            // Elementos del decorado (en el orden de CompararProfundidad)
            if (elementosOrdenados != null)
                foreach (Elementos elemento in elementosOrdenados)
                    DibujarElemento(elemento, Vector3.One);

            if (modo == ModoEditor.Decorado && elementoSeleccionado != null)
                DibujarElemento(elementoSeleccionado, PuedeColocarElemento() ? new Vector3(0.6f, 1, 0.6f) : new Vector3(1, 0.3f, 0.3f));

            // Cursor
            if ((modo == ModoEditor.Decorado && elementoSeleccionado == null) || modo == ModoEditor.Suelo)
            {
                if (modo == ModoEditor.Suelo && baldosaSeleccionada > 0)
                    DibujarBaldosa(baldosaSeleccionada, celdaCursor.X, celdaCursor.Y);
                modeloCursor.transform = Matrix.CreateScale(1.5f) * Matrix.CreateTranslation(posicionCursor + new Vector3(0, 1, 0));
                cargador.Dibujar_Color(modeloCursor, camara, new Vector3(1, 1, 0));
            }

            // Textos y ventanas
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

            int numeroModo = (int)modo;
            spriteBatch.DrawString(fuenteTituloModo, Traductor.ObtenerTexto((Cadena)(numeroModo < 2 ? 86 + numeroModo : 85 + numeroModo)), new Vector2(61, 41), Color.Black);
            spriteBatch.DrawString(fuenteTituloModo, Traductor.ObtenerTexto((Cadena)(numeroModo < 2 ? 86 + numeroModo : 85 + numeroModo)), new Vector2(60, 40), Color.White);

            if (modo == ModoEditor.CatalogoDecorado || modo == ModoEditor.CatalogoSuelo)
                DibujarCatalogo();
            else if (mostrarAyuda)
            {
                string[] ayuda = TextosAyuda();
                spriteBatch.Draw(texturaElementos, new Rectangle(50, 500, 380, 25 * (ayuda.Length / 2) + 50), Color.Black * 0.6f);
                spriteBatch.DrawString(fuenteTexto, Traductor.ObtenerTexto(Cadena.Ayuda), new Vector2(60, 505), Color.Yellow);
                for (int linea = 0; linea + 1 < ayuda.Length; linea += 2)
                {
                    spriteBatch.DrawString(fuenteTexto, ayuda[linea], new Vector2(60, 535 + 25 * (linea / 2)), Color.Yellow);
                    spriteBatch.DrawString(fuenteTexto, ayuda[linea + 1], new Vector2(200, 535 + 25 * (linea / 2)), Color.White);
                }
            }

            if (enPausa && ventanaMensaje == null)
            {
                spriteBatch.Draw(texturaElementos, new Rectangle(0, 0, 1280, 720), Color.Black * 0.5f);
                for (int opcion = 0; opcion < 3; opcion++)
                {
                    string textoOpcion = Traductor.ObtenerTexto(Cadena.SeguirEditando + opcion);
                    spriteBatch.DrawString(fuenteMenuPausa, textoOpcion, new Vector2(640 - fuenteMenuPausa.MeasureString(textoOpcion).X / 2, 250 + 70 * opcion), opcion == opcionPausa ? Color.Yellow : Color.White);
                }
            }

            if (ventanaMensaje != null)
                ventanaMensaje.Dibujar(spriteBatch);

            spriteBatch.End();

            base.Draw(gameTime);
        }

        // Modelo de una pieza de pista segun su tipo, angulo de curva y longitud
        private ModelEjem ModeloDePieza(PiezaPista pieza)
        {
            if (pieza.Tipo == TipoPista.Meta) return modeloPistaMeta;
            if (pieza.Tipo == TipoPista.Cruce) return modeloPistaCruce;
            if (pieza.Tipo == TipoPista.Curva)
            {
                if (pieza.AnguloCurva == 90) return modeloPistaCurvaIzquierda;
                if (pieza.AnguloCurva == 45) return modeloPistaSemicurvaIzquierda;
                if (pieza.AnguloCurva == -90) return modeloPistaCurvaDerecha;
                return modeloPistaSemicurvaDerecha;
            }
            return pieza.Longitud <= 5f ? modeloPistaRectaMedia : modeloPistaRecta;
        }

        // Baldosa del suelo (material y giro) en la celda indicada
        private void DibujarBaldosa(short baldosa, int columna, int fila)
        {
            ModelEjem modeloMaterial = modelosMaterialSuelo[Math.Min(MaterialDeBaldosa(baldosa) - 1, modelosMaterialSuelo.Length - 1)];
            modeloMaterial.transform = Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateRotationY(AnguloDeBaldosa(baldosa)) * Matrix.CreateTranslation((columna - 20) * 5 + 2.5f, 0.02f, (fila - 12) * 5 + 2.5f);
            cargador.Dibujar_Suelo(modeloMaterial, camara);
        }

        // Elemento del decorado con su modelo (tipo 0-31)
        private void DibujarElemento(Elementos elemento, Vector3 color)
        {
            ModelEjem[] modelosElementos = { modeloNeumaticos1, modeloNeumaticos2, modeloNeumaticos3, modeloNeumaticos4, modeloNeumaticos5, modeloNeumaticos6, modeloGrada1, modeloGrada2, modeloGrada3, modeloGrada4, modeloGrada5, modeloGrada6, modeloValla1, modeloValla2, modeloValla3, modeloValla4,
                modeloBandera1, modeloBandera2, modeloBandera3, modeloBandera4, modeloBandera5, modeloBandera6, modeloBandera7, modeloBandera8, modeloBandera9, modeloBandera10, modeloBandera11, modeloArbol, modeloLetrero1, modeloLetrero2, modeloLetrero3, modeloPiedra };
            ModelEjem modeloElemento = modelosElementos[Math.Max(0, Math.Min(elemento.tipo, modelosElementos.Length - 1))];
            modeloElemento.transform = Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateRotationY(elemento.angulo) * Matrix.CreateTranslation(elemento.posicion);
            cargador.Dibujar_Cilindro(modeloElemento, camara, color);
        }

        // Ayuda de cada modo: pares (boton, texto)
        private string[] TextosAyuda()
        {
            switch (modo)
            {
                case ModoEditor.TrazarPista:
                    return new string[] { "A", Traductor.ObtenerTexto(Cadena.Colocar), "B", Traductor.ObtenerTexto(Cadena.Deshacer), "LB RB", Traductor.ObtenerTexto(Cadena.Rotar), "LT RT X", Traductor.ObtenerTexto(Cadena.TipoDePieza),
                        "Y  < >", Traductor.ObtenerTexto(Cadena.Longitud), "R", Traductor.ObtenerTexto(Cadena.Camara) };
                case ModoEditor.RevisarPista:
                    return new string[] { "A", Traductor.ObtenerTexto(Cadena.Siguiente), "B", Traductor.ObtenerTexto(Cadena.Anterior), "X", Traductor.ObtenerTexto(Cadena.TipoDePieza), "Y", Traductor.ObtenerTexto(Cadena.Decorado), "R", Traductor.ObtenerTexto(Cadena.Camara) };
                case ModoEditor.Decorado:
                    return new string[] { "A", Traductor.ObtenerTexto(Cadena.CogerSoltar), "B", Traductor.ObtenerTexto(Cadena.Quitar), "LT RT LB RB", Traductor.ObtenerTexto(Cadena.Rotar), "X", Traductor.ObtenerTexto(Cadena.CatalogoDecorado),
                        "Y", Traductor.ObtenerTexto(Cadena.Suelo), "R", Traductor.ObtenerTexto(Cadena.Camara) };
                default:
                    return new string[] { "A", Traductor.ObtenerTexto(Cadena.Pintar), "B", Traductor.ObtenerTexto(Cadena.Quitar), "LB RB", Traductor.ObtenerTexto(Cadena.Rotar), "X", Traductor.ObtenerTexto(Cadena.MaterialesSuelo),
                        "Y", Traductor.ObtenerTexto(Cadena.RevisarPista), "R", Traductor.ObtenerTexto(Cadena.Camara) };
            }
        }

        // Catalogo de elementos (8x4) o de materiales (32), con los bloqueados marcados
        private void DibujarCatalogo()
        {
            spriteBatch.Draw(texturaElementos, new Rectangle(180, 110, 920, 500), Color.Black * 0.7f);
            for (int indice = 0; indice < 32; indice++)
            {
                Rectangle casilla = new Rectangle(200 + (indice % 8) * 110, 130 + (indice / 8) * 118, 100, 100);
                bool desbloqueado = modo == ModoEditor.CatalogoDecorado ? tablaDesbloqueos.IsItemUnlocked((UnlockableItem)indice) : tablaDesbloqueos.IsPieceUnlocked(indice);
                spriteBatch.Draw(texturaCatalogo, casilla, modo == ModoEditor.CatalogoDecorado ? UiRect.RectObjetoDecorado(indice) : UiRect.RectMaterialSuelo(indice), desbloqueado ? Color.White : Color.Gray * 0.5f);
                spriteBatch.DrawString(fuenteTexto, "" + (indice + 1), new Vector2(casilla.X + 4, casilla.Y + 2), Color.White);
                if (!desbloqueado)
                    spriteBatch.DrawString(fuenteTexto, Traductor.ObtenerTexto(Cadena.Bloqueado), new Vector2(casilla.X + 4, casilla.Y + 70), Color.Red);
                if (indice == indiceCatalogo)
                {
                    spriteBatch.Draw(texturaElementos, new Rectangle(casilla.X - 4, casilla.Y - 4, casilla.Width + 8, 4), Color.Yellow);
                    spriteBatch.Draw(texturaElementos, new Rectangle(casilla.X - 4, casilla.Bottom, casilla.Width + 8, 4), Color.Yellow);
                    spriteBatch.Draw(texturaElementos, new Rectangle(casilla.X - 4, casilla.Y, 4, casilla.Height), Color.Yellow);
                    spriteBatch.Draw(texturaElementos, new Rectangle(casilla.Right, casilla.Y, 4, casilla.Height), Color.Yellow);
                }
            }
            spriteBatch.DrawString(fuenteTexto, "A " + Traductor.ObtenerTexto(Cadena.Colocar) + "    B " + Traductor.ObtenerTexto(Cadena.Volver), new Vector2(200, 580), Color.White);
        }
    }
}
