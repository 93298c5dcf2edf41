/*
 * Loads a fixed set of shader effects once, when the object is built, and then draws models with
 * them. Each draw method takes a model wrapper and a camera and renders every mesh of that model,
 * in one of two ways. In the first, a loaded custom effect gets its parameters set and then draws
 * each mesh part by hand, once per pass. In the second, each mesh's own BasicEffect instances are
 * configured and ModelMesh.Draw is called. The loaded effects are shared between calls, so a
 * parameter written in one call stays on that effect until another call overwrites it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace JuegoElectrico
{
    /// <summary>
    /// Holds the loaded effects and the game reference. Each public method is a self-contained draw
    /// call that the game invokes during its draw phase.
    /// </summary>
    class Cargador
    {
        /// <summary>
        /// Used only in the constructor to load the effects.
        /// </summary>
        Microsoft.Xna.Framework.Content.ContentManager laContent;
        /// <summary>
        /// Gives the manual draw paths access to GraphicsDevice, where vertex and index buffers are
        /// bound and primitives are issued.
        /// </summary>
        Principal ElJuego;

        //Efectos
        Effect EF_Pista, EF_Pista_Brillo, EF_Pista2, EF_Pista3, EF_Pista4;
        Effect EF_Sala_Suelo, EF_Sala_Pared;
        Effect EF_PS_TextCB;

        //Parches
        bool P_EF_Pista_Brillo = false;
        /// <summary>
        /// These flags, together with P_EF_Pista_Brillo above, record whether Dibujar_Pista has
        /// already given the matching effect its TexturaColor. Once a flag is true, later calls
        /// leave the texture untouched, so the first object drawn with that effect decides its
        /// texture.
        /// </summary>
        bool P_EF_Pista2 = false;
        bool P_EF_Pista3 = false;
        bool P_EF_Pista4 = false;

        public Cargador(Principal laJuego, Microsoft.Xna.Framework.Content.ContentManager elContent)
        {
            ElJuego = laJuego;
            laContent = elContent;

            EF_Pista = laContent.Load<Effect>("Efectos/Ef_Pista");
            // This uses the same asset name as the line above. The content manager returns its
            // cached instance for a repeated name, so EF_Pista and EF_Pista_Brillo refer to one
            // Effect object. Parameters set through one of them, such as TexturaColor in
            // Dibujar_Pista2, are seen through the other.
            EF_Pista_Brillo = laContent.Load<Effect>("Efectos/Ef_Pista");
            EF_Pista2 = laContent.Load<Effect>("Efectos/Ef_Pista2");
            EF_Pista3 = laContent.Load<Effect>("Efectos/Ef_Pista3");
            EF_Pista4 = laContent.Load<Effect>("Efectos/Ef_Pista4");

            EF_Sala_Suelo = laContent.Load<Effect>("Efectos/Ef_SalaSuelo");
            EF_Sala_Pared = laContent.Load<Effect>("Efectos/Ef_SalaPared");

            EF_PS_TextCB = laContent.Load<Effect>("Efectos/Ef_PS_TextCB");

        }

        /// <summary>
        /// Draws a model with the floor effect under a fixed white ambient light. The per-mesh
        /// parameters come only from the object and the camera, so every mesh gets the same values.
        /// </summary>
        public void Dibujar_Suelo(ModelEjem unObjeto, Camara laCamara)
        {
            //Dibujo de modelos 3D con un Efecto
            foreach (ModelMesh malla in unObjeto.Mod.Meshes)
            {
                //Modificación de Parámetros
                EF_Sala_Suelo.Parameters["World"].SetValue(unObjeto.transform);
                EF_Sala_Suelo.Parameters["View"].SetValue(laCamara.Vista);
                EF_Sala_Suelo.Parameters["Projection"].SetValue(laCamara.Proyeccion);
                EF_Sala_Suelo.Parameters["TexturaColor"].SetValue(unObjeto.Texture);
                // The ambient colour here is a constant, while Dibujar_Pared takes it from the
                // caller. Scene lighting therefore does not change the floor.
                EF_Sala_Suelo.Parameters["LuzAmbiental"].SetValue(new Vector4(1.0f, 1.0f, 1.0f, 1.0f));
                //Fin Modificación Parámetros

                //Dibujar
                foreach (ModelMeshPart partesMalla in malla.MeshParts)
                {
                    //Asigno los vértices a dibujar
                    ElJuego.GraphicsDevice.SetVertexBuffer(partesMalla.VertexBuffer, partesMalla.VertexOffset);
                    // Both buffers must be bound before DrawIndexedPrimitives. The part's
                    // VertexOffset is already applied by SetVertexBuffer, which is why the draw
                    // call below passes 0 as the base vertex.
                    ElJuego.GraphicsDevice.Indices = partesMalla.IndexBuffer;
                    //asignar el effecto a la parte de la malla actual
                    for (int i = 0; i < EF_Sala_Suelo.CurrentTechnique.Passes.Count; i++)
                    {
                        // Apply commits the effect's current parameters and shaders to the device.
                        // It has to run before each pass's draw, or the part is drawn with
                        // whatever state was bound before.
                        EF_Sala_Suelo.CurrentTechnique.Passes[i].Apply();
                        // The draw reads PrimitiveCount × 3 indices starting at StartIndex. For
                        // example, a part with StartIndex 300 and PrimitiveCount 100 uses indices
                        // 300 to 599, and each index refers to a vertex between 0 and NumVertices
                        // − 1 past the offset.
                        ElJuego.GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0,
                            partesMalla.NumVertices, partesMalla.StartIndex, partesMalla.PrimitiveCount);
                    }
                }
            }
        }

        /// <summary>
        /// Draws a model with the wall effect, using a caller-supplied ambient colour and any
        /// number of directional lights from lasLuces.
        /// </summary>
        public void Dibujar_Pared(ModelEjem unObjeto, Camara laCamara,
            List<OpcionEfecto> lasLuces, Vector4 laLuzAmbiente)
        {
            //Dibujo de modelos 3D con un Efecto
            foreach (ModelMesh malla in unObjeto.Mod.Meshes)
            {
                //Modificación de Parámetros
                EF_Sala_Pared.Parameters["World"].SetValue(unObjeto.transform);
                EF_Sala_Pared.Parameters["View"].SetValue(laCamara.Vista);
                EF_Sala_Pared.Parameters["Projection"].SetValue(laCamara.Proyeccion);
                // Posicion − Objetivo points from the looked-at point back to the camera, and it
                // is passed without normalising. For example, a camera at (0,5,10) aimed at the
                // origin gives (0,5,10).
                EF_Sala_Pared.Parameters["Camara_Direccion"].SetValue(laCamara.Posicion - laCamara.Objetivo);
                EF_Sala_Pared.Parameters["TexturaColor"].SetValue(unObjeto.Texture);
                EF_Sala_Pared.Parameters["LuzAmbiental"].SetValue(laLuzAmbiente);
                // The light count is sent alongside the arrays. An empty list gives a count of 0
                // and zero-length arrays.
                EF_Sala_Pared.Parameters["NumeroLuces"].SetValue(lasLuces.Count);
                // Effect parameters take arrays of plain values, not objects, so each light is
                // split into four parallel arrays. Light i's direction, diffuse colour, specular
                // colour and specular power all sit at index i.
                Vector3[] Direcciones = new Vector3[lasLuces.Count];
                Vector4[] Diffuses = new Vector4[lasLuces.Count];
                Vector4[] Speculars = new Vector4[lasLuces.Count];
                float[] SpecularP = new float[lasLuces.Count];
                for (int i = 0; i < lasLuces.Count; i++)
                {
                    Direcciones[i] = lasLuces[i].DireccionLuz;
                    Diffuses[i] = lasLuces[i].ColorLuz;
                    Speculars[i] = lasLuces[i].ColorEspecular;
                    SpecularP[i] = lasLuces[i].PotenciaEspecular;
                }
                EF_Sala_Pared.Parameters["LuzDireccion"].SetValue(Direcciones);
                EF_Sala_Pared.Parameters["LuzColorDiffuse"].SetValue(Diffuses);
                EF_Sala_Pared.Parameters["LuzColorSpecular"].SetValue(Speculars);
                EF_Sala_Pared.Parameters["LuzSpecularPotencia"].SetValue(SpecularP);
                //Fin Modificación Parámetros
                
                //Dibujar
                foreach (ModelMeshPart partesMalla in malla.MeshParts)
                {
                    //Asigno los vértices a dibujar
                    ElJuego.GraphicsDevice.SetVertexBuffer(partesMalla.VertexBuffer, partesMalla.VertexOffset);
                    ElJuego.GraphicsDevice.Indices = partesMalla.IndexBuffer;
                    //asignar el effecto a la parte de la malla actual
                    for (int i = 0; i < EF_Sala_Pared.CurrentTechnique.Passes.Count; i++)
                    {
                        EF_Sala_Pared.CurrentTechnique.Passes[i].Apply();
                        ElJuego.GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0,
                            partesMalla.NumVertices, partesMalla.StartIndex, partesMalla.PrimitiveCount);
                    }
                }
            }
        }

        /// <summary>
        /// Draws with the model's own BasicEffects: lit, textured, tinted by laLuz, with one fixed
        /// directional light. The explicit BasicEffect type in the foreach casts every effect, so a
        /// mesh holding a different effect type throws InvalidCastException.
        /// </summary>
        public void Dibujar_Cilindro(ModelEjem unObjeto, Camara laCamara, Vector3 laLuz)
        {
            //Dibujo de modelos 3D con un Efecto
            foreach (ModelMesh malla in unObjeto.Mod.Meshes)
            {
                foreach (BasicEffect elEF in malla.Effects)
                {                    
                    elEF.World = unObjeto.transform;
                    elEF.View = laCamara.Vista;
                    elEF.Projection = laCamara.Proyeccion;
                    // Coloco la Luz                    
                    elEF.LightingEnabled = true;
                    // The ambient and specular colours are fixed mid-grey, and only the diffuse
                    // material colour comes from the caller.
                    elEF.AmbientLightColor = new Vector3(0.4f, 0.4f, 0.4f);
                    elEF.DiffuseColor = laLuz;
                    elEF.SpecularColor = new Vector3(0.4f, 0.4f, 0.4f);
                    elEF.DirectionalLight0.Enabled = true;
                    // The vector has length √1.25 ≈ 1.118, so normalising gives about (0, −0.894,
                    // −0.447): light pointing downward and toward −Z.
                    Vector3 lightDirection = new Vector3(0f, -1f, -0.5f);
                    lightDirection.Normalize();
                    elEF.DirectionalLight0.Direction = lightDirection;
                    elEF.DirectionalLight0.DiffuseColor = new Vector3(0.8f, 0.8f, 0.8f);
                    elEF.DirectionalLight0.SpecularColor = new Vector3(1f, 1f, 1f);
                    //Le pongo textura
                    elEF.TextureEnabled = true;
                    elEF.Texture = unObjeto.Texture;
                }
                // ModelMesh.Draw renders each part with its own effect, which is why every effect
                // in malla.Effects is configured first.
                malla.Draw();
            }
        }

        /// <summary>
        /// Draws with full white ambient and the caller's diffuse tint. LightingEnabled and the
        /// directional lights are not touched here, so they keep whatever state the effect already
        /// had.
        /// </summary>
        public void Dibujar_Sol(ModelEjem unObjeto, Camara laCamara, Vector3 laLuz)
        {
            //Dibujo de modelos 3D con un Efecto
            foreach (ModelMesh malla in unObjeto.Mod.Meshes)
            {
                foreach (BasicEffect elEF in malla.Effects)
                {
                    elEF.World = unObjeto.transform;
                    elEF.View = laCamara.Vista;
                    elEF.Projection = laCamara.Proyeccion;
                    // Coloco la Luz                    
                    elEF.AmbientLightColor = new Vector3(1f, 1f, 1f);
                    elEF.DiffuseColor = laLuz;
                    //Le pongo textura
                    elEF.TextureEnabled = true;
                    elEF.Texture = unObjeto.Texture;                    
                }
                malla.Draw();
            }
        }

        public void Dibujar_Baliza(ModelEjem unObjeto, Camara laCamara, Vector3 laLuz)
        {
            //Dibujo de modelos 3D con un Efecto
            foreach (ModelMesh malla in unObjeto.Mod.Meshes)
            {
                // Meshes named "Transparente" are skipped here, and Dibujar_BalizaT draws only
                // those. Calling both therefore draws every mesh exactly once, split into two
                // groups.
                if (malla.Name != "Transparente")
                {
                    foreach (BasicEffect elEF in malla.Effects)
                    {
                        elEF.World = unObjeto.transform;
                        elEF.View = laCamara.Vista;
                        elEF.Projection = laCamara.Proyeccion;
                        elEF.AmbientLightColor = new Vector3(1f, 1f, 1f);
                        elEF.DiffuseColor = laLuz;
                        //Le pongo textura
                        elEF.TextureEnabled = true;
                        elEF.Texture = unObjeto.Texture;
                    }
                    malla.Draw();
                }
            }
        }

        public void Dibujar_BalizaT(ModelEjem unObjeto, Camara laCamara, Vector3 laLuz)
        {
            //Dibujo de modelos 3D con un Efecto
            foreach (ModelMesh malla in unObjeto.Mod.Meshes)
            {
                // This is the complement of the test in Dibujar_Baliza. Only meshes named
                // "Transparente" are drawn.
                if (malla.Name == "Transparente")
                {
                    foreach (BasicEffect elEF in malla.Effects)
                    {
                        elEF.World = unObjeto.transform;
                        elEF.View = laCamara.Vista;
                        elEF.Projection = laCamara.Proyeccion;
                        elEF.AmbientLightColor = new Vector3(1f, 1f, 1f);
                        elEF.DiffuseColor = laLuz;
                        //Le pongo textura
                        elEF.TextureEnabled = true;
                        elEF.Texture = unObjeto.Texture;
                    }
                    malla.Draw();
                }
            }
        }

        /// <summary>
        /// Draws with a caller-given opacity and sets no texture, so the effect keeps whichever
        /// texture state it already had.
        /// </summary>
        public void Dibujar_Brillo(ModelEjem unObjeto, Camara laCamara, Vector3 laLuz, float laT)
        {
            //Dibujo de modelos 3D con un Efecto
            foreach (ModelMesh malla in unObjeto.Mod.Meshes)
            {
                foreach (BasicEffect elEF in malla.Effects)
                {
                    elEF.World = unObjeto.transform;
                    elEF.View = laCamara.Vista;
                    elEF.Projection = laCamara.Proyeccion;
                    elEF.AmbientLightColor = new Vector3(1f, 1f, 1f);
                    elEF.DiffuseColor = laLuz;
                    // Alpha is written into every effect of the model and stays there after the
                    // call, so later draws of the same model inherit it unless they set it again.
                    elEF.Alpha = laT;                    
                }
                malla.Draw();
            }
        }        

        /// <summary>
        /// Follows the same manual pass-by-pass path as Dibujar_Suelo, but with EF_Pista. Because
        /// EF_Pista is the same instance as EF_Pista_Brillo, the TexturaColor set here replaces the
        /// one Dibujar_Pista set once for the Brillo case.
        /// </summary>
        public void Dibujar_Pista2(ModelEjem unObjeto, Camara laCamara)
        {
            //Dibujo de modelos 3D con un Efecto
            foreach (ModelMesh malla in unObjeto.Mod.Meshes)
            {
                //Modificación de Parámetros
                EF_Pista.Parameters["World"].SetValue(unObjeto.transform);
                EF_Pista.Parameters["View"].SetValue(laCamara.Vista);
                EF_Pista.Parameters["Projection"].SetValue(laCamara.Proyeccion);
                EF_Pista.Parameters["TexturaColor"].SetValue(unObjeto.Texture);
                EF_Pista.Parameters["LuzAmbiental"].SetValue(new Vector4(1.0f, 1.0f, 1.0f, 1.0f));
                //Fin Modificación Parámetros

                //Dibujar
                foreach (ModelMeshPart partesMalla in malla.MeshParts)
                {
                    //Asigno los vértices a dibujar
                    ElJuego.GraphicsDevice.SetVertexBuffer(partesMalla.VertexBuffer, partesMalla.VertexOffset);
                    ElJuego.GraphicsDevice.Indices = partesMalla.IndexBuffer;
                    //asignar el effecto a la parte de la malla actual
                    for (int i = 0; i < EF_Pista.CurrentTechnique.Passes.Count; i++)
                    {
                        EF_Pista.CurrentTechnique.Passes[i].Apply();
                        ElJuego.GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0,
                            partesMalla.NumVertices, partesMalla.StartIndex, partesMalla.PrimitiveCount);
                    }
                }
            }
        }

        /// <summary>
        /// Picks one of the track effects by cual, sets its texture only on the first use of that
        /// effect, and attaches the effect to every mesh part of the model. The mesh is then drawn
        /// with ModelMesh.Draw instead of a manual pass loop.
        /// </summary>
        public void Dibujar_Pista(ModelEjem unObjeto, Camara laCamara, TipoEfectoPista cual)
        {
            Effect elEF;
            switch (cual)
            {
                case TipoEfectoPista.Brillo:
                    elEF = EF_Pista_Brillo;
                    // The texture is set only on the first call for this effect. If track A is
                    // drawn with Brillo and then track B with Brillo, B appears with A's texture,
                    // except where Dibujar_Pista2 has meanwhile set EF_Pista's texture.
                    if(!P_EF_Pista_Brillo)
                    {
                        EF_Pista_Brillo.Parameters["TexturaColor"].SetValue(unObjeto.Texture);
                        P_EF_Pista_Brillo= true; 
                    }
                    break;
                case TipoEfectoPista.Pista2:
                    elEF = EF_Pista2;
                    if (!P_EF_Pista2)
                    {
                        EF_Pista2.Parameters["TexturaColor"].SetValue(unObjeto.Texture);
                        P_EF_Pista2 = true;
                    }
                    break;
                case TipoEfectoPista.Pista4:
                    elEF = EF_Pista4;
                    if (!P_EF_Pista4)
                    {
                        EF_Pista4.Parameters["TexturaColor"].SetValue(unObjeto.Texture);
                        P_EF_Pista4 = true;
                    }
                    break;
                case TipoEfectoPista.Pista3:
                    elEF = EF_Pista3;
                    if (!P_EF_Pista3)
                    {
                        EF_Pista3.Parameters["TexturaColor"].SetValue(unObjeto.Texture);
                        P_EF_Pista3 = true;
                    }
                    break;
                // Any value outside the four named members, for example an int cast to the enum,
                // falls back to the Brillo effect without setting its texture.
                default:
                    elEF = EF_Pista_Brillo;
                    break;
            }
            //Dibujo de modelos 3D con un Efecto
            foreach (ModelMesh malla in unObjeto.Mod.Meshes)
            {
                // World, View, Projection and ambient are rewritten on every call and every mesh,
                // unlike TexturaColor, so moving the object or the camera still takes effect.
                elEF.Parameters["World"].SetValue(unObjeto.transform);
                elEF.Parameters["View"].SetValue(laCamara.Vista);
                elEF.Parameters["Projection"].SetValue(laCamara.Proyeccion);
                elEF.Parameters["LuzAmbiental"].SetValue(new Vector4(1.0f, 1.0f, 1.0f, 1.0f));

                foreach (ModelMeshPart parteMalla in malla.MeshParts)
                {
                    // This assignment changes the model itself, not only this call. The parts keep
                    // this effect afterwards, so any later draw of the same model through
                    // malla.Effects finds it instead of the effects it had before.
                    parteMalla.Effect = elEF;
                }
                //dibujar
                malla.Draw();
            }
        }

        /// <summary>
        /// Uses the same lighting setup as Dibujar_Cilindro but leaves texturing untouched, so the
        /// effect's previous texture settings remain.
        /// </summary>
        public void Dibujar_Color(ModelEjem unObjeto, Camara laCamara, Vector3 laLuz)
        {
            //Dibujo de modelos 3D con un Efecto
            foreach (ModelMesh malla in unObjeto.Mod.Meshes)
            {
                foreach (BasicEffect elEF in malla.Effects)
                {
                    elEF.World = unObjeto.transform;
                    elEF.View = laCamara.Vista;
                    elEF.Projection = laCamara.Proyeccion;
                    // Coloco la Luz
                    elEF.LightingEnabled = true;
                    elEF.AmbientLightColor = new Vector3(0.4f, 0.4f, 0.4f);
                    elEF.DiffuseColor = laLuz;
                    elEF.SpecularColor = new Vector3(0.4f, 0.4f, 0.4f);
                    elEF.DirectionalLight0.Enabled = true;
                    Vector3 lightDirection = new Vector3(0f, -1f, -0.5f);
                    lightDirection.Normalize();
                    elEF.DirectionalLight0.Direction = lightDirection;
                    elEF.DirectionalLight0.DiffuseColor = new Vector3(0.8f, 0.8f, 0.8f);
                    elEF.DirectionalLight0.SpecularColor = new Vector3(1f, 1f, 1f);
                }
                malla.Draw();
            }
        }

        /// <summary>
        /// Draws with the two-texture effect and the same per-light arrays as Dibujar_Pared. World
        /// comes from the model bone whose name matches the mesh, not from unObjeto.transform, so
        /// the object's placement is not applied. The lookup requires a bone with exactly that mesh
        /// name.
        /// </summary>
        public void Dibujar_Texto(ModelEjem unObjeto, Camara laCamara, List<OpcionEfecto> lasLuces)
        {
            //Dibujo de modelos 3D con un Efecto
            foreach (ModelMesh malla in unObjeto.Mod.Meshes)
            {
                //Modificación de Parámetros
                EF_PS_TextCB.Parameters["World"].SetValue(unObjeto.Mod.Bones[malla.Name].Transform);
                EF_PS_TextCB.Parameters["View"].SetValue(laCamara.Vista);
                EF_PS_TextCB.Parameters["Projection"].SetValue(laCamara.Proyeccion);
                EF_PS_TextCB.Parameters["Camara_Direccion"].SetValue(laCamara.Posicion - laCamara.Objetivo);
                EF_PS_TextCB.Parameters["TexturaColor"].SetValue(unObjeto.Texture);
                // This is a second texture taken from TextureEnv, sent alongside the colour
                // texture.
                EF_PS_TextCB.Parameters["TexturaBrillo"].SetValue(unObjeto.TextureEnv);
                EF_PS_TextCB.Parameters["NumeroLuces"].SetValue(lasLuces.Count);
                Vector3[] Direcciones = new Vector3[lasLuces.Count];
                Vector4[] Diffuses = new Vector4[lasLuces.Count];
                Vector4[] Speculars = new Vector4[lasLuces.Count];
                float[] SpecularP = new float[lasLuces.Count];
                for (int i = 0; i < lasLuces.Count; i++)
                {
                    Direcciones[i] = lasLuces[i].DireccionLuz;
                    Diffuses[i] = lasLuces[i].ColorLuz;
                    Speculars[i] = lasLuces[i].ColorEspecular;
                    SpecularP[i] = lasLuces[i].PotenciaEspecular;
                }
                EF_PS_TextCB.Parameters["LuzDireccion"].SetValue(Direcciones);
                EF_PS_TextCB.Parameters["LuzColorDiffuse"].SetValue(Diffuses);
                EF_PS_TextCB.Parameters["LuzColorSpecular"].SetValue(Speculars);
                EF_PS_TextCB.Parameters["LuzSpecularPotencia"].SetValue(SpecularP);
                //Fin Modificación Parámetros

                //Dibujar
                foreach (ModelMeshPart partesMalla in malla.MeshParts)
                {
                    //Asigno los vértices a dibujar
                    ElJuego.GraphicsDevice.SetVertexBuffer(partesMalla.VertexBuffer, partesMalla.VertexOffset);
                    ElJuego.GraphicsDevice.Indices = partesMalla.IndexBuffer;
                    //asignar el effecto a la parte de la malla actual
                    for (int i = 0; i < EF_PS_TextCB.CurrentTechnique.Passes.Count; i++)
                    {
                        EF_PS_TextCB.CurrentTechnique.Passes[i].Apply();
                        ElJuego.GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0,
                            partesMalla.NumVertices, partesMalla.StartIndex, partesMalla.PrimitiveCount);
                    }
                }
            }
        }

        /// <summary>
        /// Lit and textured like Dibujar_Cilindro, but it calls CalcularVista and
        /// CalcularProyeccion on the camera instead of reading Vista and Proyeccion. The light
        /// shines straight down, and (0,−1,0) is already unit length, so Normalize leaves it
        /// unchanged. DirectionalLight0.Enabled and the light's diffuse colour are not set here, so
        /// they keep their earlier values.
        /// </summary>
        public void Dibujar_Vertical(ModelEjem unObjeto, Camara laCamara, Vector3 laLuz)
        {
            //Dibujo de modelos 3D con un Efecto
            foreach (ModelMesh malla in unObjeto.Mod.Meshes)
            {
                foreach (BasicEffect elEF in malla.Effects)
                {
                    elEF.World = unObjeto.transform;
                    elEF.View = laCamara.CalcularVista();
                    elEF.Projection = laCamara.CalcularProyeccion();
                    // Coloco la Luz
                    elEF.LightingEnabled = true;
                    elEF.AmbientLightColor = new Vector3(0.4f, 0.4f, 0.4f);
                    elEF.DiffuseColor = laLuz;
                    Vector3 lightDirection = new Vector3(0f, -1f, 0f);
                    lightDirection.Normalize();
                    elEF.DirectionalLight0.Direction = lightDirection;
                    elEF.DirectionalLight0.SpecularColor = new Vector3(1f, 1f, 1f);
                    //Le pongo textura
                    elEF.TextureEnabled = true;
                    elEF.Texture = unObjeto.Texture;
                }
                malla.Draw();
            }
        }
    }
    // Efecto con que se dibuja una pieza de pista en Dibujar_Pista
    enum TipoEfectoPista { Brillo, Pista2, Pista3, Pista4 }
}
