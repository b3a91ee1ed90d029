/*
 * Every change that views make to the open record's waves goes through one CAntController, which
 * then raises an event so all views redraw. Plain view operations only forward a value or send a
 * notice. Edits first push the current data onto the shared undo stack and clear the redo stack,
 * then change the wave and raise their event. Undo and redo never change this controller's data.
 * Instead they hand the restored data to a new controller that shares the same history, and views
 * move to it through UnredoEvent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace IxteRel
{
    /// <summary>
    /// 控制器：视图通过它修改当前文件的波形，修改后以事件通知所有视图
    /// </summary>
    public class CAntController
    {
        /// <summary>
        /// This is the record all operations act on. It is set only in the constructor, so a
        /// controller keeps one record for its whole life.
        /// </summary>
        private CAntxData _curAntxData;
        /// <summary>
        /// This is the undo and redo history. The same instance is passed to every controller that
        /// unredo builds, so the history survives the swap.
        /// </summary>
        private CAntUndoRedo _undoRedo;

        /// <summary>
        /// Public construction gives this controller its own new history object.
        /// </summary>
        public CAntController(CAntxData data) : this(data, new CAntUndoRedo()) { }

        private CAntController(CAntxData data, CAntUndoRedo undoRedo)
        {
            _curAntxData = data;
            _undoRedo = undoRedo;
        }

        public CAntxData CurAntxData
        {
            get { return _curAntxData; }
        }

        #region 事件
        /// <summary>
        /// Most of these argument classes carry no data, so handlers read the changed state back
        /// from CurAntxData.
        /// </summary>
        public class CurWaveChangedEventArgs : EventArgs { }
        public class BaseLinePosChangedEventArgs : EventArgs { public float X; }
        public class DoubleClickWaveEventArgs : EventArgs { }
        public class AnchorTopChangedEventArgs : EventArgs { }
        public class EnerayChangedEventArgs : EventArgs { }
        public class MouseMovingEventArgs : EventArgs { public float X; }
        public class FillTypeChangedEventArgs : EventArgs { public int FillType; }
        public class XAxisUnitChangedEventArgs : EventArgs { }
        public class GridVisibleChangedEventArgs : EventArgs { public bool ShowGrid; }
        public class ExpandMultipleChangedEventArgs : EventArgs { }
        public class WaveRefreshEventArgs : EventArgs { }
        public class WavePartRefreshEventArgs : EventArgs { }
        /// <summary>
        /// Controller is the newly built controller that owns the restored data.
        /// </summary>
        public class UnredoEventArgs : EventArgs { public CAntController Controller; }

        public delegate void BaseLinePosChangedEventHandler(object sender, BaseLinePosChangedEventArgs e);
        public delegate void MouseMovingEventHandler(object sender, MouseMovingEventArgs e);
        public delegate void FillTypeChangedEventHandler(object sender, FillTypeChangedEventArgs e);
        public delegate void XAxisUnitChangedEventHandler(object sender, XAxisUnitChangedEventArgs e);
        public delegate void ExpandMultipleChangedEventHandler(object sender, ExpandMultipleChangedEventArgs e);
        public delegate void WaveRefreshEventHandler(object sender, WaveRefreshEventArgs e);
        public delegate void UnredoEventEventHandler(object sender, UnredoEventArgs e);

        public event EventHandler<CurWaveChangedEventArgs> CurWaveChangedEvent;
        public event BaseLinePosChangedEventHandler BaseLinePosChangedEvent;
        public event EventHandler<DoubleClickWaveEventArgs> DoubleClickWaveEvent;
        public event EventHandler<AnchorTopChangedEventArgs> AnchorTopChangedEvent;
        public event EventHandler<EnerayChangedEventArgs> EnerayChangedEvent;
        public event MouseMovingEventHandler MouseMovingEvent;
        public event FillTypeChangedEventHandler FillTypeChangedEvent;
        public event XAxisUnitChangedEventHandler XAxisUnitChangedEvent;
        public event EventHandler<GridVisibleChangedEventArgs> GridVisibleChangedEvent;
        public event ExpandMultipleChangedEventHandler ExpandMultipleChangedEvent;
        public event WaveRefreshEventHandler WaveRefreshEvent;
        public event EventHandler<WavePartRefreshEventArgs> WavePartRefreshEvent;
        public event UnredoEventEventHandler UnredoEvent;
        #endregion

        #region 视图操作
        /// <summary>
        /// The selection is changed in the data before the event fires, so handlers that read the
        /// current wave see the new one.
        /// </summary>
        public void SetCurWaveIndex(int index)
        {
            _curAntxData.SetCurWaveIndex(index);
            CurWaveChangedEvent?.Invoke(this, new CurWaveChangedEventArgs());
        }

        /// <summary>
        /// posIndex is stored in the current wave. x is not stored and reaches listeners only
        /// through the event args.
        /// </summary>
        public void SetCurWaveBaseLinePos(int posIndex, float x)
        {
            _curAntxData.GetCurWaveData().SetBaseLinePos(posIndex);
            BaseLinePosChangedEvent?.Invoke(this, new BaseLinePosChangedEventArgs { X = x });
        }

        public void MouseMoving(float x)
        {
            MouseMovingEvent?.Invoke(this, new MouseMovingEventArgs { X = x });
        }

        public void DoubleClickWave(int index)
        {
            DoubleClickWaveEvent?.Invoke(this, new DoubleClickWaveEventArgs());
        }

        public void SetPartZoom(bool isPartZoom)
        {
            WavePartRefreshEvent?.Invoke(this, new WavePartRefreshEventArgs());
        }

        /// <summary>
        /// The int is cast to EAxisUnit without a range check. Every wave in the record is
        /// converted, not only the current one, before a single event is raised.
        /// </summary>
        public void SetXAxisUnit(int unit)
        {
            foreach (CAntWaveData wave in _curAntxData.WaveList)
            {
                wave.ChangeXAxisUnit((EAxisUnit)unit);
            }
            XAxisUnitChangedEvent?.Invoke(this, new XAxisUnitChangedEventArgs());
        }

        /// <summary>
        /// Nothing is stored here; the fill type reaches listeners only as an int in the event
        /// args.
        /// </summary>
        public void SetFillType(EFillType fillType)
        {
            FillTypeChangedEvent?.Invoke(this, new FillTypeChangedEventArgs { FillType = (int)fillType });
        }

        public void SetGridVisible(bool showGrid)
        {
            GridVisibleChangedEvent?.Invoke(this, new GridVisibleChangedEventArgs { ShowGrid = showGrid });
        }

        // 视图尚未绘制时没有坐标点，缺陷坐标等到绘制后再重置
        public void ResetDefectX(List<PointF> points)
        {
            if (points == null)
                return;
            _curAntxData.GetCurWaveData().ResetDefectX(points);
        }
        #endregion

        #region 波形编辑（可撤销）
        /// <summary>
        /// Unlike the other edits, this one changes the wave at waveIndex rather than the current
        /// wave; the undo push still comes first.
        /// </summary>
        public void SetAnchorTopOrBtmOrEpd(int waveIndex, int type)
        {
            pushUndo();
            _curAntxData.GetWaveDataByIndex(waveIndex).SetAnchorTopOrBtmOrEpd(type);
            AnchorTopChangedEvent?.Invoke(this, new AnchorTopChangedEventArgs());
        }

        public void SetEnerayPos(int type, int index)
        {
            pushUndo();
            _curAntxData.GetCurWaveData().SetEnerayPos(type, index);
            EnerayChangedEvent?.Invoke(this, new EnerayChangedEventArgs());
        }

        /// <summary>
        /// This edit raises ExpandMultipleChangedEvent rather than WaveRefreshEvent.
        /// </summary>
        public void SetExpandMultiple(int multiple)
        {
            pushUndo();
            _curAntxData.GetCurWaveData().Expand(multiple);
            ExpandMultipleChangedEvent?.Invoke(this, new ExpandMultipleChangedEventArgs());
        }

        public void SetDefect(CAntDefect defect)
        {
            editAndRefresh(w => w.SetDefect(defect));
        }

        public void DeleteDefect(bool isAll)
        {
            editAndRefresh(w => w.DeleteDefect(isAll));
        }

        public void WaveReverse()
        {
            editAndRefresh(w => w.Reverse());
        }

        public void SetExpStartPoint()
        {
            editAndRefresh(w => w.SetExpStartPoint());
        }

        public void PartZoom(int startIndex, int endIndex, int zoomType)
        {
            editAndRefresh(w => w.PartZoom(startIndex, endIndex, zoomType));
        }

        public void PartSmooth(int startIndex, int endIndex)
        {
            editAndRefresh(w => w.PartSmooth(startIndex, endIndex));
        }

        /// <summary>
        /// This is the shared path for the undoable edits: push history, apply edit to the current
        /// wave, then raise WaveRefreshEvent. The push comes before edit is invoked, so the entry
        /// is pushed while the data is still unchanged.
        /// </summary>
        private void editAndRefresh(Action<CAntWaveData> edit)
        {
            pushUndo();
            edit(_curAntxData.GetCurWaveData());
            WaveRefreshEvent?.Invoke(this, new WaveRefreshEventArgs());
        }

        /// <summary>
        /// Every undoable edit calls this method, and each call drops all redo entries. The list
        /// that is pushed is always empty.
        /// </summary>
        private void pushUndo()
        {
            _undoRedo.UndoStack.Push(_curAntxData, new List<int>());
            _undoRedo.RedoStack.Clear();
        }
        #endregion

        #region 撤销/重做
        public void Undo()
        {
            unredo(_undoRedo.Undo);
        }

        public void Redo()
        {
            unredo(_undoRedo.Redo);
        }

        /// <summary>
        /// The signature matches the Undo and Redo methods of CAntUndoRedo, which can replace data
        /// through ref. The list they fill is discarded.
        /// </summary>
        private delegate void UnredoAction(ref CAntxData data, ref List<int> list);

        // 撤销或重做后，由新的控制器接管恢复的数据，视图在UnredoEvent中重新注册到它
        private void unredo(UnredoAction action)
        {
            CAntxData data = _curAntxData;
            List<int> list = new List<int>();
            action(ref data, ref list);
            // data starts as the current record. If the action hands back the same reference,
            // nothing was restored and no event fires.
            if (data == _curAntxData)
                return;
            // The new controller shares _undoRedo but has no subscribers yet. This controller
            // keeps its old data, so a view that ignores the event goes on editing the old record.
            UnredoEvent?.Invoke(this, new UnredoEventArgs { Controller = new CAntController(data, _undoRedo) });
        }
        #endregion
    }
}
