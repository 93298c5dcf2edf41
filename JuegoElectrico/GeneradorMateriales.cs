using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace JuegoElectrico {
    class GeneradorMateriales {
        public static Texture2D[] GenerarMateriales( // Materiales por circuitos
            short[] celdas, // -1 determina la cantidad de niveles, 0 superficie vacía.
            GraphicsDevice dispositivo,
            ModelEjem[] superficies // Superficies.
            ) {
            int resolucion = 2048; // Resolución del material
            // determinar la cantidad de niveles
            int[] niveles = new int[32]; // máximo de 32 niveles
            for (int indice = 0; indice < celdas.Length; indice++) {
                if (celdas[indice] != 0) {
                    int superficie = (celdas[indice] - 1) / 4;
                    if (niveles[superficie] < (celdas[indice] - 1) % 4 + 1) niveles[superficie] = (celdas[indice] - 1) % 4 + 1;
                }
            }
            Texture2D[] materiales = new Texture2D[2];
            Texture2D materialIzq = new Texture2D(dispositivo, resolucion, resolucion, true, SurfaceFormat.Color);
            Texture2D materialDer = new Texture2D(dispositivo, resolucion, resolucion, true, SurfaceFormat.Color);
            Color[] vacio = new Color[resolucion * resolucion];
            for (int pixel = 0; pixel < resolucion * resolucion; pixel++) vacio[pixel] = new Color(0, 0, 0, 0);
            materialIzq.SetData(vacio);
            materialIzq.SetData(1, null, vacio, 0, resolucion * resolucion / 4);
            materialIzq.SetData(2, null, vacio, 0, resolucion * resolucion / 16);
            materialDer.SetData(vacio);
            materialDer.SetData(1, null, vacio, 0, resolucion * resolucion / 4);
            materialDer.SetData(2, null, vacio, 0, resolucion * resolucion / 16);
            vacio = null;
            int tamano = 64; // tamaño de las superficies individuales
            Color[] origen0, origen1, origen2,
                    izq0 = new Color[resolucion * resolucion], // material del circuito izquierdo
                    der0 = new Color[resolucion * resolucion], // material del circuito derecho
                    izq1 = new Color[resolucion / 2 * resolucion / 2], // mipmap1 del circuito izquierdo
                    der1 = new Color[resolucion / 2 * resolucion / 2], // mipmap1 del circuito derecho
                    izq2 = new Color[resolucion / 4 * resolucion / 4], // mipmap2 del circuito izquierdo
                    der2 = new Color[resolucion / 4 * resolucion / 4]; // mipmap2 del circuito derecho
            // ciclo para leer materiales de superficies
            for (int sup = 0; sup < superficies.Length; sup++) {
                if (niveles[sup] > 0) {
                    origen0 = new Color[tamano * tamano];
                    origen1 = new Color[tamano / 2 * tamano / 2];
                    origen2 = new Color[tamano / 4 * tamano / 4];
                    superficies[sup].Texture.GetData(origen0);
                    superficies[sup].Texture.GetData(1, null, origen1, 0, tamano / 2 * tamano / 2);
                    superficies[sup].Texture.GetData(2, null, origen2, 0, tamano / 4 * tamano / 4);
                    // ciclo para superposición de material sobre circuitos
                    for (int rotacion = 1; rotacion <= 4 && !(rotacion > niveles[sup]); rotacion++) {
                        for (int fila = 0; fila < 24; fila++) {
                            for (int columna = 0; columna < 20; columna++) {
                                if (celdas[fila * 40 + columna] == sup * 4 + rotacion) {
                                    // escribir en el circuito izquierdo
                                    for (int yIzq = 0; yIzq < tamano; yIzq++) {
                                        for (int xIzq = 0; xIzq < tamano; xIzq++) {
                                            izq0[fila * resolucion * tamano + columna * tamano + yIzq * resolucion + xIzq] = origen0[(yIzq * tamano) + xIzq];
                                            if (yIzq < tamano / 2 && xIzq < tamano / 2) izq1[fila * resolucion / 2 * (tamano / 2) + columna * (tamano / 2) + yIzq * resolucion / 2 + xIzq] = origen1[(yIzq * tamano / 2) + xIzq];
                                            if (yIzq < tamano / 4 && xIzq < tamano / 4) izq2[fila * resolucion / 4 * (tamano / 4) + columna * (tamano / 4) + yIzq * resolucion / 4 + xIzq] = origen2[(yIzq * tamano / 4) + xIzq];
                                        }
                                    }
                                }
                            }
                            for (int columnaDer = 20; columnaDer < 40; columnaDer++) {
                                if (celdas[fila * 40 + columnaDer] == sup * 4 + rotacion) {
                                    // escribir en el circuito derecho
                                    for (int yDer = 0; yDer < tamano; yDer++) {
                                        for (int xDer = 0; xDer < tamano; xDer++) {
                                            der0[fila * resolucion * tamano + (columnaDer - 20) * tamano + yDer * resolucion + xDer] = origen0[(yDer * tamano) + xDer];
                                            if (yDer < tamano / 2 && xDer < tamano / 2) der1[fila * resolucion / 2 * (tamano / 2) + (columnaDer - 20) * (tamano / 2) + yDer * resolucion / 2 + xDer] = origen1[(yDer * tamano / 2) + xDer];
                                            if (yDer < tamano / 4 && xDer < tamano / 4) der2[fila * resolucion / 4 * (tamano / 4) + (columnaDer - 20) * (tamano / 4) + yDer * resolucion / 4 + xDer] = origen2[yDer * tamano / 4 + xDer];
                                        }
                                    }
                                }
                            }
                        }
                        // rotar material 90 grados
                        if (niveles[sup] >= rotacion + 1) {
                            Color[] previo0 = origen0, previo1 = origen1, previo2 = origen2;
                            origen0 = new Color[tamano * tamano];
                            origen1 = new Color[tamano / 2 * tamano / 2];
                            origen2 = new Color[tamano / 4 * tamano / 4];
                            for (var fy = 0; fy < tamano; fy++) {
                                for (var fx = 0; fx < tamano; fx++) {
                                    origen0[fy * tamano + fx] = previo0[(tamano - 1 - fy) + tamano * fx];
                                    if (fy < tamano / 2 && fx < tamano / 2) origen1[fy * tamano / 2 + fx] = previo1[(tamano / 2 - 1 - fy) + tamano / 2 * fx];
                                    if (fy < tamano / 4 && fx < tamano / 4) origen2[fy * tamano / 4 + fx] = previo2[(tamano / 4 - 1 - fy) + tamano / 4 * fx];
                                }
                            }
                        }
                    }
                }
            }
            origen0 = null;
            origen1 = null;
            origen2 = null;
            // insertar cada mip map en el material
            materialIzq.SetData(0, new Rectangle(0, 0, resolucion, resolucion), izq0, 0, resolucion * resolucion);
            materialIzq.SetData(1, new Rectangle(0, 0, resolucion / 2, resolucion / 2), izq1, 0, resolucion / 2 * resolucion / 2);
            materialIzq.SetData(2, new Rectangle(0, 0, resolucion / 4, resolucion / 4), izq2, 0, resolucion / 4 * resolucion / 4);
            materialDer.SetData(0, new Rectangle(0, 0, resolucion, resolucion), der0, 0, resolucion * resolucion);
            materialDer.SetData(1, new Rectangle(0, 0, resolucion / 2, resolucion / 2), der1, 0, resolucion / 2 * resolucion / 2);
            materialDer.SetData(2, new Rectangle(0, 0, resolucion / 4, resolucion / 4), der2, 0, resolucion / 4 * resolucion / 4);
            // los mip maps menores, cada uno a la mitad del anterior
            for (int nivel = 3, lado = resolucion / 8; nivel < materialIzq.LevelCount; nivel++, lado /= 2) {
                izq2 = Reducir(izq2, lado);
                der2 = Reducir(der2, lado);
                materialIzq.SetData(nivel, null, izq2, 0, lado * lado);
                materialDer.SetData(nivel, null, der2, 0, lado * lado);
            }
            materiales[0] = materialIzq;
            materiales[1] = materialDer;
            return materiales;
        }
        static Color[] Reducir(Color[] previo, int lado) { // cada píxel, la media de cuatro del nivel anterior
            Color[] reducido = new Color[lado * lado];
            for (int fy = 0; fy < lado; fy++) {
                for (int fx = 0; fx < lado; fx++) {
                    int origen = fy * 2 * lado * 2 + fx * 2;
                    reducido[fy * lado + fx] = new Color((previo[origen].ToVector4() + previo[origen + 1].ToVector4() + previo[origen + lado * 2].ToVector4() + previo[origen + lado * 2 + 1].ToVector4()) / 4);
                }
            }
            return reducido;
        }
    }
}
