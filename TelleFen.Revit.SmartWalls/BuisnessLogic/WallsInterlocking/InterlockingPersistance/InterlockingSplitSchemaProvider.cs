/*
 * Supplies the storage schema for per-wall interlocking settings and rewrites element ids kept in
 * those settings. The schema is created on first request and cached for the provider's lifetime.
 * FixIds walks the start, end and middle configs of a setting, loads the setting stored on each
 * connected wall and asks it to replace one ElementDto with another. It saves the setting back
 * only when something changed. Exceptions are swallowed at every level, so a failure on one config
 * does not stop the others.
 */
using TelleFen.Common.ValueProviders.Interfaces;
using TelleFen.ElementExtentions;
using TelleFen.ElementUtils.PersistanceUtils;
using TelleFen.Revit.SmartWalls.Classes.DTO;
using Autodesk.Revit.DB;
using System;

namespace TelleFen.Revit.SmartWalls.BuisnessLogic.WallsInterlocking.InterlockingPersistance
{
    public class InterlockingSplitSchemaProvider : IProvider<GeneralElementSchema<WallAppliedInterlockSetting>>
    {
        private GeneralElementSchema<WallAppliedInterlockSetting> _schemaInstance;

        private readonly DocumentContainer _docH;

        public InterlockingSplitSchemaProvider(DocumentContainer docH)
        {
            _docH = docH;
        }

        public GeneralElementSchema<WallAppliedInterlockSetting> Provide()
        {
            if (_schemaInstance == null)
            {
                // Created once per provider instance; later calls return the same object.
                _schemaInstance = new GeneralElementSchema<WallAppliedInterlockSetting>
                (
                    new Guid("F08F3922-BC54-4418-9EBD-28140B295E62"),
                    "Tools4Revit_InterlockingSplitSchema",
                    "Schema for Smart Walls interlocking split",
                    "SmartWallsInterlockingOnEndsSplitInfo"
                );
            }

            return _schemaInstance;
        }

        /// <summary>
        /// Four passes are made: the cutting and the cutted settings are each walked with both the
        /// cutting and the cutted id pairs. In each pair the *CurrentDto is passed as previous and
        /// the *Dto as current.
        /// </summary>
        public void FixIds
            (
                WallAppliedInterlockSetting cuttingWiCurrentSettings,
                ElementUtils.StorageClasses.ElementDto cuttingCurrentDto,
                ElementUtils.StorageClasses.ElementDto cuttingDto,
                WallAppliedInterlockSetting cuttedWiCurrentSettings,
                ElementUtils.StorageClasses.ElementDto cuttedCurrentDto, 
                ElementUtils.StorageClasses.ElementDto cuttedDto
            )
        {
            try
            {
                GoByConnectedElementsAndFixIds(_docH, cuttingWiCurrentSettings, cuttingCurrentDto, cuttingDto);
                GoByConnectedElementsAndFixIds(_docH, cuttingWiCurrentSettings, cuttedCurrentDto, cuttedDto);

                GoByConnectedElementsAndFixIds(_docH, cuttedWiCurrentSettings, cuttingCurrentDto, cuttingDto);
                GoByConnectedElementsAndFixIds(_docH, cuttedWiCurrentSettings, cuttedCurrentDto, cuttedDto);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Single-setting variant: one pass with one id pair.
        /// </summary>
        public void FixIds(WallAppliedInterlockSetting cuttingWiCurrentSettings, ElementUtils.StorageClasses.ElementDto cuttingCurrentDto, ElementUtils.StorageClasses.ElementDto cuttingDto)
        {
            try
            {
                GoByConnectedElementsAndFixIds(_docH, cuttingWiCurrentSettings, cuttingCurrentDto, cuttingDto);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Passes the Start, End and each Middle config to the per-config overload; a null setting
        /// or a null MiddleAppliedConfigs list is skipped.
        /// </summary>
        private void GoByConnectedElementsAndFixIds(DocumentContainer docH, WallAppliedInterlockSetting previousAppliedSettings, ElementUtils.StorageClasses.ElementDto previous, ElementUtils.StorageClasses.ElementDto current)
        {
            try
            {
                if (previousAppliedSettings != null)
                {
                    GoByConnectedElementsAndFixIds(docH, previousAppliedSettings.StartAppliedConfig, previous, current);
                    GoByConnectedElementsAndFixIds(docH, previousAppliedSettings.EndAppliedConfig, previous, current);

                    // Each middle config runs in its own try block inside the overload, so one
                    // failure does not skip the rest.
                    previousAppliedSettings.MiddleAppliedConfigs?.ForEach(x => GoByConnectedElementsAndFixIds(docH, x, previous, current));
                }
            }
            catch (Exception)
            { }
        }

        private void GoByConnectedElementsAndFixIds(DocumentContainer docH, AppliedInterlockSetting previousAppliedSettings, ElementUtils.StorageClasses.ElementDto previous, ElementUtils.StorageClasses.ElementDto current)
        {
            try
            {
                if (previousAppliedSettings != null)
                {
                    // The connected element is looked up by UniqueId; if it is not a wall, nothing
                    // is done.
                    Element el = _docH.GetElement(previousAppliedSettings.ConnectedTo.UniqueId);
                    if (el is Wall w)
                    {
                        var appliedSettings = Provide().GetInfo(w);
                        if (appliedSettings != null)
                        {
                            // SaveInfo runs only when FixIds reports a change, so unchanged walls
                            // are not written.
                            if (appliedSettings.FixIds(previous, current))
                            {
                                Provide().SaveInfo(w, appliedSettings);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }
    }
}
