/*
 * Manages a game level's element lists as a whole. It switches off and rewinds everything held in
 * the static_ lists, rebuilds the 3D object list and the layered draw list from the dinamic_
 * lists, and reports the state of the king character and how many collectibles have been gathered.
 * Switching off and resetting work only on static_ lists, while the counters and both rendering
 * passes read only dinamic_ lists. The file treats the two families separately and never copies
 * between them. Several element kinds appear in just one of these passes, so adding a new element
 * type means visiting every method below that should see it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics.Dynamics;
using SistemaFenlerexNamespace;

namespace SistemaFenlerexNamespace
{
    public partial class cNivelPlugemonGenerico
    {
        /// <summary>
        /// Walks every static_ list and switches each element off. Solid geometry and movable
        /// bodies go through DisableAndDesactivateFisica2D, and every other element kind gets a
        /// plain Disable. Decorations, torches, darkeners, illuminators, god rays and foreground
        /// scrolls have no loop here, so this method leaves them as they are. Each loop reads Count
        /// on every pass, so an empty list simply does nothing.
        /// </summary>
        private void DesactivarTodosLosEstaticos()
        {
            // Floors, ceilings, walls, every fixed platform size, moving platforms, square movable
            // blocks and anvils all receive the physics-aware call. The same pattern runs down to
            // the anvil loop.
            for (int i = 0; i < static_listaSuelos.Count; i++)
            {
                static_listaSuelos[i].DisableAndDesactivateFisica2D();
            }
            for (int i = 0; i < static_listaTechos.Count; i++)
            {
                static_listaTechos[i].DisableAndDesactivateFisica2D();
            }
            for (int i = 0; i < static_listaParedes.Count; i++)
            {
                static_listaParedes[i].DisableAndDesactivateFisica2D();
            }
            for (int i = 0; i < static_listaPlataformas_250_125.Count; i++)
            {
                static_listaPlataformas_250_125[i].DisableAndDesactivateFisica2D();
            }
            for (int i = 0; i < static_listaPlataformas_500_125.Count; i++)
            {
                static_listaPlataformas_500_125[i].DisableAndDesactivateFisica2D();
            }
            for (int i = 0; i < static_listaPlataformas_500_250.Count; i++)
            {
                static_listaPlataformas_500_250[i].DisableAndDesactivateFisica2D();
            }
            for (int i = 0; i < static_listaPlataformas_500_500.Count; i++)
            {
                static_listaPlataformas_500_500[i].DisableAndDesactivateFisica2D();
            }
            for (int i = 0; i < static_listaPlataformas_500_1000.Count; i++)
            {
                static_listaPlataformas_500_1000[i].DisableAndDesactivateFisica2D();
            }
            for (int i = 0; i < static_listaPlataformas_1000_500.Count; i++)
            {
                static_listaPlataformas_1000_500[i].DisableAndDesactivateFisica2D();
            }
            for (int i = 0; i < static_listaPlataformas_1000_1000.Count; i++)
            {
                static_listaPlataformas_1000_1000[i].DisableAndDesactivateFisica2D();
            }
            for (int i = 0; i < static_listaPlataformas_1000_2000.Count; i++)
            {
                static_listaPlataformas_1000_2000[i].DisableAndDesactivateFisica2D();
            }
            for (int i = 0; i < static_listaPlataformas_2000_500.Count; i++)
            {
                static_listaPlataformas_2000_500[i].DisableAndDesactivateFisica2D();
            }
            for (int i = 0; i < static_listaPlataformas_2000_1000.Count; i++)
            {
                static_listaPlataformas_2000_1000[i].DisableAndDesactivateFisica2D();
            }
            // The PlataformasTotales_500_500 list is kept apart from the sized platform lists
            // above. It gets the same physics-aware call, so both lists must stay in this block.
            for (int i = 0; i < static_listaPlataformasTotales_500_500.Count; i++)
            {
                static_listaPlataformasTotales_500_500[i].DisableAndDesactivateFisica2D();
            }
            for (int i = 0; i < static_listaPlataformasMoviles.Count; i++)
            {
                static_listaPlataformasMoviles[i].DisableAndDesactivateFisica2D();
            }
            for (int i = 0; i < static_listaBloquesMovilesCuadrados.Count; i++)
            {
                static_listaBloquesMovilesCuadrados[i].DisableAndDesactivateFisica2D();
            }
            for (int i = 0; i < static_listaYunques.Count; i++)
            {
                static_listaYunques[i].DisableAndDesactivateFisica2D();
            }
            // From characters onward the element types only expose Disable here, with no separate
            // physics call.
            for (int i = 0; i < static_listaPersonajes.Count; i++)
            {
                static_listaPersonajes[i].Disable();
            }
            for (int i = 0; i < static_listaPortales.Count; i++)
            {
                static_listaPortales[i].Disable();
            }
            for (int i = 0; i < static_listaMuelles.Count; i++)
            {
                static_listaMuelles[i].Disable();
            }
            for (int i = 0; i < static_listaLanzallamas.Count; i++)
            {
                static_listaLanzallamas[i].Disable();
            }
            for (int i = 0; i < static_listaBolasSaltarinas.Count; i++)
            {
                static_listaBolasSaltarinas[i].Disable();
            }
            for (int i = 0; i < static_listaBombasParacaidas.Count; i++)
            {
                static_listaBombasParacaidas[i].Disable();
            }
            for (int i = 0; i < static_listaEnemigos1.Count; i++)
            {
                static_listaEnemigos1[i].Disable();
            }
            for (int i = 0; i < static_listaImanes.Count; i++)
            {
                static_listaImanes[i].Disable();
            }
            for (int i = 0; i < static_listaEnchufes.Count; i++)
            {
                static_listaEnchufes[i].Disable();
            }
            for (int i = 0; i < static_listaEnchufesSobrecargadores.Count; i++)
            {
                static_listaEnchufesSobrecargadores[i].Disable();
            }
            for (int i = 0; i < static_listaEnchufesEsclavizadores.Count; i++)
            {
                static_listaEnchufesEsclavizadores[i].Disable();
            }
            for (int i = 0; i < static_listaCanones.Count; i++)
            {
                static_listaCanones[i].Disable();
            }
            for (int i = 0; i < static_listaBarrerasHorizontales.Count; i++)
            {
                static_listaBarrerasHorizontales[i].Disable();
            }
            for (int i = 0; i < static_listaBarrerasVerticales.Count; i++)
            {
                static_listaBarrerasVerticales[i].Disable();
            }
            for (int i = 0; i < static_listaBurbujas.Count; i++)
            {
                static_listaBurbujas[i].Disable();
            }
            for (int i = 0; i < static_listaBarrerasRayos.Count; i++)
            {
                static_listaBarrerasRayos[i].Disable();
            }
            for (int i = 0; i < static_listaSierras.Count; i++)
            {
                static_listaSierras[i].Disable();
            }
            for (int i = 0; i < static_listaPinchos.Count; i++)
            {
                static_listaPinchos[i].Disable();
            }
            for (int i = 0; i < static_listaItemsParaRecoger.Count; i++)
            {
                static_listaItemsParaRecoger[i].Disable();
            }
            for (int i = 0; i < static_listaCajasAyuda.Count; i++)
            {
                static_listaCajasAyuda[i].Disable();
            }
            for (int i = 0; i < static_listaPersonajesFant.Count; i++)
            {
                static_listaPersonajesFant[i].Disable();
            }
            // Checkpoints are always disabled here, whatever the caller wants. Reset, by contrast,
            // only rewinds them when asked.
            for (int i = 0; i < static_listaCheckpoints.Count; i++)
            {
                static_listaCheckpoints[i].Disable();
            }
            for (int i = 0; i < static_listaAguasPorDetras.Count; i++)
            {
                static_listaAguasPorDetras[i].Disable();
            }
            for (int i = 0; i < static_listaScrolls.Count; i++)
            {
                static_listaScrolls[i].Disable();
            }
        }
        /// <summary>
        /// Rewinds the level's elements to their starting state by calling ResetElemento on most
        /// static_ lists and Reset on characters. It then clears three shared systems held by
        /// dBaseExtendida. Ceilings, walls and all the fixed-size platform lists get no reset call
        /// here, unlike in DesactivarTodosLosEstaticos. Among the solid geometry, only floors are
        /// rewound.
        /// </summary>
        private void Reset(bool resetCheckpoints)
        {
            // The background sun's fade value goes back to zero before any element is touched.
            FondoSol.Fading = 0F;
            // The master entry portal lives outside the lists and must be rewound on its own.
            portalMaestroEntradaAFase.ResetElemento();
            // Floors are the only static geometry rewound by this method.
            for (int i = 0; i < static_listaSuelos.Count; i++)
            {
                static_listaSuelos[i].ResetElemento();
            }
            for (int i = 0; i < static_listaPortales.Count; i++)
            {
                static_listaPortales[i].ResetElemento();
            }
            for (int i = 0; i < static_listaMuelles.Count; i++)
            {
                static_listaMuelles[i].ResetElemento();
            }
            for (int i = 0; i < static_listaLanzallamas.Count; i++)
            {
                static_listaLanzallamas[i].ResetElemento();
            }
            for (int i = 0; i < static_listaBolasSaltarinas.Count; i++)
            {
                static_listaBolasSaltarinas[i].ResetElemento();
            }
            for (int i = 0; i < static_listaBombasParacaidas.Count; i++)
            {
                static_listaBombasParacaidas[i].ResetElemento();
            }
            for (int i = 0; i < static_listaEnemigos1.Count; i++)
            {
                static_listaEnemigos1[i].ResetElemento();
            }
            for (int i = 0; i < static_listaBurbujas.Count; i++)
            {
                static_listaBurbujas[i].ResetElemento();
            }
            for (int i = 0; i < static_listaImanes.Count; i++)
            {
                static_listaImanes[i].ResetElemento();
            }
            for (int i = 0; i < static_listaEnchufes.Count; i++)
            {
                static_listaEnchufes[i].ResetElemento();
            }
            for (int i = 0; i < static_listaEnchufesSobrecargadores.Count; i++)
            {
                static_listaEnchufesSobrecargadores[i].ResetElemento();
            }
            for (int i = 0; i < static_listaEnchufesEsclavizadores.Count; i++)
            {
                static_listaEnchufesEsclavizadores[i].ResetElemento();
            }
            for (int i = 0; i < static_listaCanones.Count; i++)
            {
                static_listaCanones[i].ResetElemento();
            }
            for (int i = 0; i < static_listaBarrerasHorizontales.Count; i++)
            {
                static_listaBarrerasHorizontales[i].ResetElemento();
            }
            for (int i = 0; i < static_listaBarrerasVerticales.Count; i++)
            {
                static_listaBarrerasVerticales[i].ResetElemento();
            }
            for (int i = 0; i < static_listaBarrerasRayos.Count; i++)
            {
                static_listaBarrerasRayos[i].ResetElemento();
            }
            for (int i = 0; i < static_listaSierras.Count; i++)
            {
                static_listaSierras[i].ResetElemento();
            }
            for (int i = 0; i < static_listaPinchos.Count; i++)
            {
                static_listaPinchos[i].ResetElemento();
            }
            for (int i = 0; i < static_listaItemsParaRecoger.Count; i++)
            {
                static_listaItemsParaRecoger[i].ResetElemento();
            }
            for (int i = 0; i < static_listaCajasAyuda.Count; i++)
            {
                static_listaCajasAyuda[i].ResetElemento();
            }
            for (int i = 0; i < static_listaPersonajesFant.Count; i++)
            {
                static_listaPersonajesFant[i].ResetElemento();
            }
            // With false, every checkpoint keeps whatever state it had while the rest of the level
            // is rewound. With true, checkpoints are rewound together with everything else.
            if (resetCheckpoints)
            {
                for (int i = 0; i < static_listaCheckpoints.Count; i++)
                {
                    static_listaCheckpoints[i].ResetElemento();
                }
            }
            for (int i = 0; i < static_listaAguasPorDetras.Count; i++)
            {
                static_listaAguasPorDetras[i].ResetElemento();
            }
            for (int i = 0; i < static_listaScrolls.Count; i++)
            {
                static_listaScrolls[i].ResetElemento();
            }
            // Moving platforms, square movable blocks and anvils are rewound after the fixed
            // elements and just before the characters. Moving these loops changes the order in
            // which their reset side effects happen.
            for (int i = 0; i < static_listaPlataformasMoviles.Count; i++)
            {
                static_listaPlataformasMoviles[i].ResetElemento();
            }
            for (int i = 0; i < static_listaBloquesMovilesCuadrados.Count; i++)
            {
                static_listaBloquesMovilesCuadrados[i].ResetElemento();
            }
            for (int i = 0; i < static_listaYunques.Count; i++)
            {
                static_listaYunques[i].ResetElemento();
            }
            // Characters are rewound last among the lists and use Reset rather than ResetElemento.
            for (int i = 0; i < static_listaPersonajes.Count; i++)
            {
                static_listaPersonajes[i].Reset();
            }
            // These three calls run only after every element list has been rewound: lighting
            // first, then wind, then vegetation oscillation.
            this.dBaseExtendida.ResetManejadorIluminacion2D();
            this.dBaseExtendida.ResetManejadorViento();
            this.dBaseExtendida.ResetOscilacionesVegetacion();
        }
        /// <summary>
        /// Forwards Liberado straight from personajeRey.
        /// </summary>
        public bool ReyLiberado
        {
            get
            {
                return this.personajeRey.Liberado;
            }
        }
        /// <summary>
        /// A missing king counts as true. For example, a level built without a king reports this
        /// condition as already met, so callers polling it for an end-of-level check will not wait
        /// forever.
        /// </summary>
        public bool ReyMuriendoOMuertoOLiberadoDuranteTiempoPredefinidoCumplido
        {
            get
            {
                if (this.personajeRey == null)
                    return true;
                return this.personajeRey.MuriendoOMuertoOLiberadoDuranteTiempoPredefinidoCumplido;
            }
        }
        /// <summary>
        /// Makes every overloading plug stop once the king is overloading while moving and no other
        /// character is left standing. Each other character in dinamic_listaPersonajes counts only
        /// if it is not the king and not dying, dead or freed. Trace: moving true, king
        /// overloading, list {king, A dead, B alive} gives a count of 1, so nothing happens. When B
        /// also dies the count is 0, and every overloader in dinamic_listaEnchufesSobrecargadores
        /// receives DejarDeSobrecargar(true). With moving false the count stays at -1 and nothing
        /// is done.
        /// </summary>
        private void ComprobarSiElReyEstaSoloEnElNivelYHayQueDejarDeSobrecargarlo(bool moviendo)
        {
            // A value of -1 means the count was not taken. Only a real count of zero triggers the
            // stop below, so skipping the count can never be mistaken for "nobody left".
            int NumeroDePersonajesExceptoElRey = -1;
            // The nested ifs mean personajeRey is only read when moviendo is true. The counting
            // loop runs only when the king is also overloading.
            if (moviendo) if (this.personajeRey.Sobrecargando)
                {
                    NumeroDePersonajesExceptoElRey = 0;
                    for (int i = 0; i < this.dinamic_listaPersonajes.Count; i++)
                    {
                        // The king may appear in this list, so it is excluded by its Rey flag
                        // rather than by position.
                        if (!this.dinamic_listaPersonajes[i].Rey && !this.dinamic_listaPersonajes[i].MuriendoOMuertoOLiberado)
                            NumeroDePersonajesExceptoElRey++;
                    }
                }
            // A count of zero is the only case that acts. Both the -1 sentinel and any positive
            // count leave the overloaders alone.
            if (NumeroDePersonajesExceptoElRey == 0)
            {
                for (int i = 0; i < this.dinamic_listaEnchufesSobrecargadores.Count; i++)
                {
                    // Every overloading plug in the dynamic list is told to stop, each with the
                    // argument true, regardless of which one was feeding the king.
                    this.dinamic_listaEnchufesSobrecargadores[i].DejarDeSobrecargar(true);
                }
            }
        }
        /// <summary>
        /// Like the timed variant above, this treats a null king as dying, dead or freed and
        /// returns true.
        /// </summary>
        public bool ReyMuriendoOMuertoOLiberado
        {
            get
            {
                if (this.personajeRey == null)
                    return true;
                return this.personajeRey.MuriendoOMuertoOLiberado;
            }
        }
        /// <summary>
        /// Returns the stored king reference itself, so callers see and can change the same object
        /// the level uses. It may be null, as the null checks in the properties above allow.
        /// </summary>
        public cPersonajeConCola PersonajeRey
        {
            get
            {
                return this.personajeRey;
            }
        }
        /// <summary>
        /// The total comes from the dynamic list, not the static one. Items already captured are
        /// still included.
        /// </summary>
        public int NumItemsParaRecoger
        {
            get
            {
                return this.dinamic_listaItemsParaRecoger.Count;
            }
        }
        /// <summary>
        /// Counts captured items with one full pass over the dynamic list each time it is read.
        /// Nothing is cached.
        /// </summary>
        public int NumItemsRecogidos
        {
            get
            {
                int itemsRecogidos = 0;
                for (int i = 0; i < this.dinamic_listaItemsParaRecoger.Count; i++)
                {
                    if (this.dinamic_listaItemsParaRecoger[i].ItemCapturado)
                        itemsRecogidos++;
                }
                return itemsRecogidos;
            }
        }
        /// <summary>
        /// Gives the share of collected items as a whole percentage, truncated toward zero.
        /// Example: 3 captured of 8 gives 3/8 = 0.375, times 100 is 37.5, and the int cast yields
        /// 37. With 8 of 8 it yields 100.
        /// </summary>
        public int PorcentajeItemsRecogidos
        {
            get
            {
                // Guards the division. An empty item list reports 0 percent instead of dividing by
                // zero.
                if (this.NumItemsParaRecoger == 0)
                    return 0;
                // Both counts are cast to float so the quotient keeps its fraction. Integer
                // division would give 0 for any partial collection, such as 3/8.
                return (int)(100 * ((float)this.NumItemsRecogidos / (float)this.NumItemsParaRecoger));
            }
        }
        /// <summary>
        /// Rebuilds the level's 3D object list. It starts with LimpiarListaObjetos3D and VaciarGC
        /// on dBase, then asks the background sun, the master portal, the wind manager when
        /// present, and each element of every dinamic_ list to add itself. Objects join in the
        /// order the loops run, beginning with characters and ending with god rays. Unlike the
        /// reset path, this pass includes decorations, torches, darkeners, illuminators, foreground
        /// scrolls and god rays.
        /// </summary>
        private void MeterTodosLosObjetosDelNivelEnListaObjetos3D()
        {
            // Both dBase calls come before any object is added. Moving them after the loops would
            // run them on a list that already holds this level's objects.
            this.dBase.LimpiarListaObjetos3D();
            this.dBase.VaciarGC();
            FondoSol.MeterEnListaobjetos3D();
            portalMaestroEntradaAFase.MeterEnListaobjetos3D();
            // The wind manager is optional, so it is only added when dBaseExtendida holds one.
            if (this.dBaseExtendida.ManejadorViento != null)
                this.dBaseExtendida.ManejadorViento.MeterEnListaobjetos3D();
            // Characters are the first list added after the three standalone objects.
            for (int i = 0; i < this.dinamic_listaPersonajes.Count; i++)
            {
                this.dinamic_listaPersonajes[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaSuelos.Count; i++)
            {
                this.dinamic_listaSuelos[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaTechos.Count; i++)
            {
                this.dinamic_listaTechos[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaParedes.Count; i++)
            {
                this.dinamic_listaParedes[i].MeterEnListaobjetos3D();
            }
            // The dynamic platform lists are the "Adaptadas" variants, paired size for size with
            // the static_ platform lists that the other two methods walk.
            for (int i = 0; i < this.dinamic_listaPlataformasAdaptadas_250_125.Count; i++)
            {
                this.dinamic_listaPlataformasAdaptadas_250_125[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaPlataformasAdaptadas_500_125.Count; i++)
            {
                this.dinamic_listaPlataformasAdaptadas_500_125[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaPlataformasAdaptadas_500_250.Count; i++)
            {
                this.dinamic_listaPlataformasAdaptadas_500_250[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaPlataformasAdaptadas_500_500.Count; i++)
            {
                this.dinamic_listaPlataformasAdaptadas_500_500[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaPlataformasAdaptadas_500_1000.Count; i++)
            {
                this.dinamic_listaPlataformasAdaptadas_500_1000[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaPlataformasAdaptadas_1000_500.Count; i++)
            {
                this.dinamic_listaPlataformasAdaptadas_1000_500[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaPlataformasAdaptadas_1000_1000.Count; i++)
            {
                this.dinamic_listaPlataformasAdaptadas_1000_1000[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaPlataformasAdaptadas_1000_2000.Count; i++)
            {
                this.dinamic_listaPlataformasAdaptadas_1000_2000[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaPlataformasAdaptadas_2000_500.Count; i++)
            {
                this.dinamic_listaPlataformasAdaptadas_2000_500[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaPlataformasAdaptadas_2000_1000.Count; i++)
            {
                this.dinamic_listaPlataformasAdaptadas_2000_1000[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaPlataformasTotales_500_500.Count; i++)
            {
                this.dinamic_listaPlataformasTotales_500_500[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaPortales.Count; i++)
            {
                this.dinamic_listaPortales[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaMuelles.Count; i++)
            {
                this.dinamic_listaMuelles[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaLanzallamas.Count; i++)
            {
                this.dinamic_listaLanzallamas[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaBolasSaltarinas.Count; i++)
            {
                this.dinamic_listaBolasSaltarinas[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaBombasParacaidas.Count; i++)
            {
                this.dinamic_listaBombasParacaidas[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaEnemigos1.Count; i++)
            {
                this.dinamic_listaEnemigos1[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaImanes.Count; i++)
            {
                this.dinamic_listaImanes[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaEnchufes.Count; i++)
            {
                this.dinamic_listaEnchufes[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaEnchufesSobrecargadores.Count; i++)
            {
                this.dinamic_listaEnchufesSobrecargadores[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaEnchufesEsclavizadores.Count; i++)
            {
                this.dinamic_listaEnchufesEsclavizadores[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaCanones.Count; i++)
            {
                this.dinamic_listaCanones[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaBarrerasHorizontales.Count; i++)
            {
                this.dinamic_listaBarrerasHorizontales[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaBarrerasVerticales.Count; i++)
            {
                this.dinamic_listaBarrerasVerticales[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaBurbujas.Count; i++)
            {
                this.dinamic_listaBurbujas[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaBarrerasRayos.Count; i++)
            {
                this.dinamic_listaBarrerasRayos[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaSierras.Count; i++)
            {
                this.dinamic_listaSierras[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaPinchos.Count; i++)
            {
                this.dinamic_listaPinchos[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaAguasPorDetras.Count; i++)
            {
                this.dinamic_listaAguasPorDetras[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaScrolls.Count; i++)
            {
                this.dinamic_listaScrolls[i].MeterEnListaobjetos3D();
            }
            // Decorations, torches, darkeners and illuminators have no matching loop in
            // DesactivarTodosLosEstaticos or Reset. This rebuild and the draw list are the only
            // places in this file that touch them.
            for (int i = 0; i < this.dinamic_listaDecos.Count; i++)
            {
                this.dinamic_listaDecos[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaAntorchas.Count; i++)
            {
                this.dinamic_listaAntorchas[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaOscurecedores.Count; i++)
            {
                this.dinamic_listaOscurecedores[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaIluminadores.Count; i++)
            {
                this.dinamic_listaIluminadores[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaItemsParaRecoger.Count; i++)
            {
                this.dinamic_listaItemsParaRecoger[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaCajasAyuda.Count; i++)
            {
                this.dinamic_listaCajasAyuda[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaPersonajesFant.Count; i++)
            {
                this.dinamic_listaPersonajesFant[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaCheckpoints.Count; i++)
            {
                this.dinamic_listaCheckpoints[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaScrollsEnPrimerPlano.Count; i++)
            {
                this.dinamic_listaScrollsEnPrimerPlano[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaPlataformasMoviles.Count; i++)
            {
                this.dinamic_listaPlataformasMoviles[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaBloquesMovilesCuadrados.Count; i++)
            {
                this.dinamic_listaBloquesMovilesCuadrados[i].MeterEnListaobjetos3D();
            }
            for (int i = 0; i < this.dinamic_listaYunques.Count; i++)
            {
                this.dinamic_listaYunques[i].MeterEnListaobjetos3D();
            }
            // God rays are added last, after every other element list.
            for (int i = 0; i < this.dinamic_listaGodRays.Count; i++)
            {
                this.dinamic_listaGodRays[i].MeterEnListaobjetos3D();
            }
        }
        private void MeterTodosLosObjetosDelSectorEnListaObjetos3D()
        {
        }
        /// <summary>
        /// Gives every drawable element a slot in the draw list by calling
        /// MetermeEnListaParaDibujar with a fixed integer per element kind. The calls are grouped
        /// by that integer: 2 for the first block, 3 for the second, then 1, 4, 5 and 6.
        /// Characters, enemies, water behind, regular scrolls, decorations, darkeners and
        /// illuminators are not queued here. Collectible items are taken from dBaseExtendida's two
        /// activated lists rather than from dinamic_listaItemsParaRecoger.
        /// </summary>
        private void MeterTodosLosElementosEnListaDeDibujado()
        {
            // Value 2 goes to vegetation behind walls, torches, springs, magnets, all three plug
            // kinds, cannons, barriers, ray barriers, spikes, bubbles, portals, checkpoints,
            // square blocks, anvils, help boxes and the Fant characters.
            for (int i = 0; i < this.listaVegetacionPorDetrasDeMuros.Count; i++)
            {
                this.listaVegetacionPorDetrasDeMuros[i].MetermeEnListaParaDibujar(2);
            }
            for (int i = 0; i < this.dinamic_listaAntorchas.Count; i++)
            {
                this.dinamic_listaAntorchas[i].MetermeEnListaParaDibujar(2);
            }
            for (int i = 0; i < this.dinamic_listaMuelles.Count; i++)
            {
                this.dinamic_listaMuelles[i].MetermeEnListaParaDibujar(2);
            }
            for (int i = 0; i < this.dinamic_listaImanes.Count; i++)
            {
                this.dinamic_listaImanes[i].MetermeEnListaParaDibujar(2);
            }
            for (int i = 0; i < this.dinamic_listaEnchufes.Count; i++)
            {
                this.dinamic_listaEnchufes[i].MetermeEnListaParaDibujar(2);
            }
            for (int i = 0; i < this.dinamic_listaEnchufesSobrecargadores.Count; i++)
            {
                this.dinamic_listaEnchufesSobrecargadores[i].MetermeEnListaParaDibujar(2);
            }
            for (int i = 0; i < this.dinamic_listaEnchufesEsclavizadores.Count; i++)
            {
                this.dinamic_listaEnchufesEsclavizadores[i].MetermeEnListaParaDibujar(2);
            }
            for (int i = 0; i < this.dinamic_listaCanones.Count; i++)
            {
                this.dinamic_listaCanones[i].MetermeEnListaParaDibujar(2);
            }
            for (int i = 0; i < this.dinamic_listaBarrerasHorizontales.Count; i++)
            {
                this.dinamic_listaBarrerasHorizontales[i].MetermeEnListaParaDibujar(2);
            }
            for (int i = 0; i < this.dinamic_listaBarrerasVerticales.Count; i++)
            {
                this.dinamic_listaBarrerasVerticales[i].MetermeEnListaParaDibujar(2);
            }
            for (int i = 0; i < this.dinamic_listaBarrerasRayos.Count; i++)
            {
                this.dinamic_listaBarrerasRayos[i].MetermeEnListaParaDibujar(2);
            }
            for (int i = 0; i < this.dinamic_listaPinchos.Count; i++)
            {
                this.dinamic_listaPinchos[i].MetermeEnListaParaDibujar(2);
            }
            for (int i = 0; i < this.dinamic_listaBurbujas.Count; i++)
            {
                this.dinamic_listaBurbujas[i].MetermeEnListaParaDibujar(2);
            }
            for (int i = 0; i < this.dinamic_listaPortales.Count; i++)
            {
                this.dinamic_listaPortales[i].MetermeEnListaParaDibujar(2);
            }
            for (int i = 0; i < this.dinamic_listaCheckpoints.Count; i++)
            {
                this.dinamic_listaCheckpoints[i].MetermeEnListaParaDibujar(2);
            }
            for (int i = 0; i < this.dinamic_listaBloquesMovilesCuadrados.Count; i++)
            {
                this.dinamic_listaBloquesMovilesCuadrados[i].MetermeEnListaParaDibujar(2);
            }
            for (int i = 0; i < this.dinamic_listaYunques.Count; i++)
            {
                this.dinamic_listaYunques[i].MetermeEnListaParaDibujar(2);
            }
            for (int i = 0; i < this.dinamic_listaCajasAyuda.Count; i++)
            {
                this.dinamic_listaCajasAyuda[i].MetermeEnListaParaDibujar(2);
            }
            for (int i = 0; i < this.dinamic_listaPersonajesFant.Count; i++)
            {
                this.dinamic_listaPersonajesFant[i].MetermeEnListaParaDibujar(2);
            }
            
            // Value 3 goes to saws, bouncing balls, flamethrowers, exterior collectibles, moving
            // platforms, ceilings, walls, the combined platform list and floors.
            for (int i = 0; i < this.dinamic_listaSierras.Count; i++)
            {
                this.dinamic_listaSierras[i].MetermeEnListaParaDibujar(3);
            }
            for (int i = 0; i < this.dinamic_listaBolasSaltarinas.Count; i++)
            {
                this.dinamic_listaBolasSaltarinas[i].MetermeEnListaParaDibujar(3);
            }
            for (int i = 0; i < this.dinamic_listaLanzallamas.Count; i++)
            {
                this.dinamic_listaLanzallamas[i].MetermeEnListaParaDibujar(3);
            }
            // Only items in dBaseExtendida's exterior activated list are queued here, each with 3.
            // Items outside both activated lists are not queued at all.
            for (int i = 0; i < this.dBaseExtendida.ListaItemsParaRecogerActivadosExterior.Count; i++)
            {
                this.dBaseExtendida.ListaItemsParaRecogerActivadosExterior[i].MetermeEnListaParaDibujar(3);
            }
            for (int i = 0; i < this.dinamic_listaPlataformasMoviles.Count; i++)
            {
                this.dinamic_listaPlataformasMoviles[i].MetermeEnListaParaDibujar(3);
            }
            for (int i = 0; i < this.dinamic_listaTechos.Count; i++)
            {
                this.dinamic_listaTechos[i].MetermeEnListaParaDibujar(3);
            }
            for (int i = 0; i < this.dinamic_listaParedes.Count; i++)
            {
                this.dinamic_listaParedes[i].MetermeEnListaParaDibujar(3);
            }
            // Fixed platforms come from listaTotalPlataformas instead of the per-size dinamic_
            // lists used in the 3D rebuild. A platform missing from that combined list is not
            // queued here even if it sits in a per-size list.
            for (int i = 0; i < this.listaTotalPlataformas.Count; i++)
            {
                this.listaTotalPlataformas[i].MetermeEnListaParaDibujar(3);
            }
            for (int i = 0; i < this.dinamic_listaSuelos.Count; i++)
            {
                this.dinamic_listaSuelos[i].MetermeEnListaParaDibujar(3);
            }
            // Both vegetation-in-front lists use value 1, the only use of that value in this
            // method.
            for (int i = 0; i < this.listaVegetacionPorDelanteDeMuros.Count; i++)
            {
                this.listaVegetacionPorDelanteDeMuros[i].MetermeEnListaParaDibujar(1);
            }
            for (int i = 0; i < this.listaVegetacionMuyPorDelanteDeMuros.Count; i++)
            {
                this.listaVegetacionMuyPorDelanteDeMuros[i].MetermeEnListaParaDibujar(1);
            }
            // Cavern collectibles share value 4 with parachute bombs. They come from a separate
            // dBaseExtendida list from the exterior items above.
            for (int i = 0; i < this.dBaseExtendida.ListaItemsParaRecogerActivadosCaverna.Count; i++)
            {
                this.dBaseExtendida.ListaItemsParaRecogerActivadosCaverna[i].MetermeEnListaParaDibujar(4);
            }
            for (int i = 0; i < this.dinamic_listaBombasParacaidas.Count; i++)
            {
                this.dinamic_listaBombasParacaidas[i].MetermeEnListaParaDibujar(4);
            }
            // Foreground scrolls alone get value 5, apart from the regular scroll list, which this
            // method does not queue.
            for (int i = 0; i < this.dinamic_listaScrollsEnPrimerPlano.Count; i++)
            {
                this.dinamic_listaScrollsEnPrimerPlano[i].MetermeEnListaParaDibujar(5);
            }
            // God rays are queued last and are the only elements given value 6.
            for (int i = 0; i < this.dinamic_listaGodRays.Count; i++)
            {
                this.dinamic_listaGodRays[i].MetermeEnListaParaDibujar(6);
            }
        }
    }
}
